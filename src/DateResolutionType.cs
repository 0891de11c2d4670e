namespace Welberix.Search.Core
{
	/// <summary>
	/// Used to specify the resolution type for an absolute date expression
	/// </summary>
	public enum DateResolutionType
	{
		/// <summary>
		/// Represents a date specified in days
		/// </summary>
		Days,
		/// <summary>
		/// Represents a date specified in weeks
		/// </summary>
		Weeks,
		/// <summary>
		/// Represents a date specified in months
		/// </summary>
		Months,
		/// <summary>
		/// Represents a date specified in years
		/// </summary>
		Years
	}
}
