/*
 * Object states; Null is zero, so an unset value reads as Null.
 */
namespace Cyriren.Presentation.Elements;

public enum ObjectState
{
	Null,
	Loaded,
	Updated,
	New
}
