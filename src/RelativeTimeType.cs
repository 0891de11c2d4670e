/*
 * Reference point for a time: absolute, now, or a minute/hour/day start.
 */
namespace Welberix.Search.Core
{
	public enum RelativeTimeType
	{
		AbsoluteTime,
		Now,
		StartOfMinute,
		StartOfHour,
		StartOfDay
	}
}
