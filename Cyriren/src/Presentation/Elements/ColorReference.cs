/*
 * Three colour references; Base is zero and so is the unset value.
 */
namespace Cyriren.Presentation.Elements;

public enum ColorReference
{
	Base,
	Primary,
	Secondary
}
