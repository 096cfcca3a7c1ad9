/*
 * Keeps the processor page's title in step with Panel1's document and lets the two reduce buttons
 * move the splitter between OneToThree, OneToOne and ThreeToOne. Each click moves one step and
 * then updates the buttons, so the button at an end position is disabled. The toolbar is hidden
 * when the application has no root page.
 */
using Cyriren.Presentation.Elements;

namespace Cyriren.Presentation.Controllers;



internal class DocumentProcessorPageController : Controller<DocumentProcessorPage>
{
    protected override void Start()
    {
        // The title is set now and again whenever Panel1's document is replaced.
        Track(() => Element.Panel1.Document, UpdateTitle);

        UpdateTitle();

        Element.Splitter.ReduceLeftButton.Hit += OnReduceLeftButtonClick;
        Element.Splitter.ReduceRightButton.Hit += OnReduceRightButtonClick;

        // Sets the button states for the splitter's starting position.
        UpdateSplitterButtonsState();

        if (Application.Current.RootPage == null)
        {
            Element.ToolBar.Hide("rootless");
        }
    }

    protected override void Finish()
    {
        Element.Splitter.ReduceLeftButton.Hit -= OnReduceLeftButtonClick;
        Element.Splitter.ReduceRightButton.Hit -= OnReduceRightButtonClick;

        base.Finish();
    }

    private void OnReduceLeftButtonClick(object sender, EventArgs e)
    {
        // Moves one step toward OneToThree: ThreeToOne becomes OneToOne, OneToOne becomes
        // OneToThree, and at OneToThree the method returns with nothing changed.
        if (Element.Splitter.Position == DocumentProcessorSplitterPosition.OneToThree)
        {
            return;
        }
        else
        if (Element.Splitter.Position == DocumentProcessorSplitterPosition.OneToOne)
        {
            Element.Splitter.Position = DocumentProcessorSplitterPosition.OneToThree;
        }
        else
        if (Element.Splitter.Position == DocumentProcessorSplitterPosition.ThreeToOne)
        {
            Element.Splitter.Position = DocumentProcessorSplitterPosition.OneToOne;
        }

        UpdateSplitterButtonsState();
    }

    private void OnReduceRightButtonClick(object sender, EventArgs e)
    {
        // The mirror of the left button, stepping toward ThreeToOne.
        if (Element.Splitter.Position == DocumentProcessorSplitterPosition.ThreeToOne)
        {
            return;
        }
        else
        if (Element.Splitter.Position == DocumentProcessorSplitterPosition.OneToOne)
        {
            Element.Splitter.Position = DocumentProcessorSplitterPosition.ThreeToOne;
        }
        else
        if (Element.Splitter.Position == DocumentProcessorSplitterPosition.OneToThree)
        {
            Element.Splitter.Position = DocumentProcessorSplitterPosition.OneToOne;
        }

        UpdateSplitterButtonsState();
    }

    private void UpdateSplitterButtonsState()
    {
        // At each end position only the button that can still move the splitter is enabled; any
        // other position enables both.
        if (Element.Splitter.Position == DocumentProcessorSplitterPosition.OneToThree)
        {
            Element.Splitter.ReduceLeftButton.ShowButDisable();
            Element.Splitter.ReduceRightButton.ShowAndEnable();
        }
        else
        if (Element.Splitter.Position == DocumentProcessorSplitterPosition.ThreeToOne)
        {
            Element.Splitter.ReduceRightButton.ShowButDisable();
            Element.Splitter.ReduceLeftButton.ShowAndEnable();
        }
        else
        {
            Element.Splitter.ReduceLeftButton.ShowAndEnable();
            Element.Splitter.ReduceRightButton.ShowAndEnable();
        }

    }

    private void UpdateTitle()
    {
        // Without a document the title shows a fixed placeholder text.
        if (Element.Panel1.Document == null)
        {
            Element.ToolBar.DocumentName.Text = "Пустой документ";
            return;
        }

        // The document name is copied only while the title text is null, so any text already
        // present stays.
        if (Element.ToolBar.DocumentName.Text == null && Element.Panel1.Document.Name != null)
        {
            Element.ToolBar.DocumentName.Text = Element.Panel1.Document.Name;
        }
    }
}
