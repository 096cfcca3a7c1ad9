namespace Cyriren.Presentation.Elements;

internal class DocumentPageStartMergeButton : ButtonBase
{
    public DocumentPageStartMergeButton()
    {
        Text = "Вставить страницы";
    }
}
