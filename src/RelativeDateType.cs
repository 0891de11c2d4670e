namespace Welberix.Search.Core
{
	/// <summary>
	/// Used to specify the reference point for a relative date expression
	/// </summary>
	public enum RelativeDateType
	{
		/// <summary>
		/// Represents an absolute date
		/// </summary>
		AbsoluteDate,
		/// <summary>
		/// Represents the beginning of the day
		/// </summary>
		Today,
		/// <summary>
		/// Represents the start of the week
		/// </summary>
		StartOfWeek,
		/// <summary>
		/// Represents the start of the month
		/// </summary>
		StartOfMonth,
		/// <summary>
		/// Represents the start of the year
		/// </summary>
		StartOfYear
	}
}
