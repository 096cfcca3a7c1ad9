/*
 * Turns character and row counts into dips for a text style, and converts dips to points.
 */
namespace Cyriren.Presentation.Elements
{
	internal interface IPointsConverter
	{
		int GetTextWidthInDips(int charsCount, TextStyle textStyle);

		int GetTextHeightInDips(int rowsCount, TextStyle textStyle);

		int ConvertDipsToPoints();
	}
}
