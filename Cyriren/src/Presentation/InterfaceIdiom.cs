/*
 * Interface idiom values; Desktop is the only one defined.
 */
namespace Cyriren.Presentation
{
	internal enum InterfaceIdiom
	{
		Desktop
	}
}
