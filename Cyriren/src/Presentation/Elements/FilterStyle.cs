/*
 * Three filter styles; Disabled is zero, so an unset value is Disabled.
 */
namespace Cyriren.Presentation.Elements;

public enum FilterStyle
{
    Disabled,
    SearchString,
    Flex
}
