/*
 * Three indicator levels: None, Low and High; None is the zero default.
 */
namespace Cyriren.Presentation.Elements;

public enum IndicatorLevel
{
	None,
	Low,
	High
}
