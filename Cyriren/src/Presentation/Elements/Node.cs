namespace Cyriren.Presentation.Elements
{
    public abstract class Node : Section
    {
        internal Node(object model) : base(model)
        {
        }

        /// <summary>
        /// The level is set only inside the assembly.
        /// </summary>
        public GroupLevel Level { get; internal set; }
    }
}
