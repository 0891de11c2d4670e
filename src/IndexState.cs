namespace Welberix.Search.Core
{
	/// <summary>
	/// Indicates the state of the current index
	/// </summary>
	public enum IndexState
	{
		/// <summary>
		/// Unknown is 0, the value of an unassigned IndexState.
		/// </summary>
		Unknown,
		Ready,
		NotIndexed,
		OutOfDate,
		Error
	}
}
