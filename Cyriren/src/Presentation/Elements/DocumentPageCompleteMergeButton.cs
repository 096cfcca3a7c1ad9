/*
 * Button whose text follows a page count: each change rebuilds Text before the change event fires.
 */
namespace Cyriren.Presentation.Elements;

internal class DocumentPageCompleteMergeButton : ButtonBase
{
    private int _numberOfPageToInsert;

    public int NumberOfPagesToInsert
    {
        get => _numberOfPageToInsert;
        set
        {
            if (_numberOfPageToInsert == value)
                return;
            
            _numberOfPageToInsert = value;

            Text = BuildButtonText();

            FirePropertyChanged(nameof(NumberOfPagesToInsert));
        }
    }

    /// <summary>
    /// A zero or negative count gives null text; otherwise the result is a fixed prefix plus the
    /// noun form that GetDeclension picks for the count from the three given forms.
    /// </summary>
    private string? BuildButtonText()
    {
        if (NumberOfPagesToInsert <= 0)
            return null;

        return "Вставить " + Converters.HumanReadableConverter.GetDeclension(NumberOfPagesToInsert, "страницу", "страницы", "страниц");
    }
}
