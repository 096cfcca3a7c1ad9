namespace Cyriren.Presentation.Elements
{
    /// <summary>
    /// Box - container with layout and box options.
    /// </summary>
    public class Box : ContainerWithLayout
    {
        /// <summary>
        /// Only stored and notified; its effect depends on whoever reads it.
        /// </summary>
        private bool _compact;

        /// <summary>
        /// Creates instance of the <see cref="Box"/>
        /// </summary>
        public Box() { }

        /// <summary>
        /// True if box have to be made compact
        /// </summary>
        public bool Compact { get => _compact; set => SetProperty(ref _compact, value); }
    }
}
