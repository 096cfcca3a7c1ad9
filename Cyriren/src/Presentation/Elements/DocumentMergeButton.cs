/*
 * Groups the complete-merge button, a Chipper and a caption label in one container, and parents
 * all three at construction; the alias makes Command resolve to this namespace's type.
 */
using Command = Cyriren.Presentation.Elements.Command;

namespace Cyriren.Presentation.Elements;

internal class DocumentMergeButton : Container
{
    public DocumentPageCompleteMergeButton CompleteMergeButton { get; } = new();
    public Chipper StopMergeButton { get; } = new();

    public Label Prompting { get; } = new() {Text = "Выберите страницы", Style = TextStyle.Caption};

    public DocumentMergeButton()
    {
        CompleteMergeButton.Parent = this;
        StopMergeButton.Parent = this;
        Prompting.Parent = this;
    }
}
