namespace Welberix.Search.Core
{
	/// <summary>
	/// Defines the state of a file during indexing.
	/// </summary>
	public enum IndexFileState
	{
		/// <summary>
		/// Unknown is 0, so an unset state reads as Unknown rather than as a result.
		/// </summary>
		Unknown,
		NameOnly,
		ContentStart,
		ContentFinish,
		Unchanged,
		Skipped,
		Error,
		BinaryIgnore
	}
}
