/*
 * Four time units, from seconds up to days, in ascending order.
 */
namespace Cyriren.Presentation.Converters;

public enum TimeType
{
	Seconds,
	Minutes,
	Hours,
	Days
}
