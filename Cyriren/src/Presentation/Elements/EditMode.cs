/*
 * Two edit modes; Update is zero, so an unset value is Update, not Create.
 */
namespace Cyriren.Presentation.Elements;

public enum EditMode
{
	Update, Create
}
