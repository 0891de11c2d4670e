namespace Welberix.Search.Core
{
	/// <summary>
	/// Used to specify the resolution type for an absolute time expression
	/// </summary>
	public enum TimeResolutionType
	{
		/// <summary>
		/// Represents a time specified in seconds
		/// </summary>
		Second,
		/// <summary>
		/// Represents a time specified in minutes
		/// </summary>
		Minute,
		/// <summary>
		/// Represents a time specified in hours
		/// </summary>
		Hour
	}
}
