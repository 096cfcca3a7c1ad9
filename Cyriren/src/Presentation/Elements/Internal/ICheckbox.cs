/*
 * Checkbox state; Checked is a nullable bool, so null gives a third state.
 */
namespace Cyriren.Presentation.Elements.Internal;

interface ICheckbox
{
	bool? Checked { get; set; }
}
