/*
 * Executable button that owns an activity indicator and makes itself the indicator's parent.
 */
namespace Cyriren.Presentation.Elements
{
    internal class AttachmentAddButton : Executable
    {
        internal ActivityIndicator ActivityIndicator { get; } = new ActivityIndicator();

        public AttachmentAddButton()
        {
            ActivityIndicator.Parent = this;
        }
    }
}
