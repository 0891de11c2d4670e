namespace Welberix.Search.Core
{
	/// <summary>
	/// Indicates the state of the current index operation.
	/// </summary>
	public enum IndexProgressState
	{
		/// <summary>
		/// Unknown is 0. Reordering members changes the number of every later state.
		/// </summary>
		Unknown,
		Initializing,
		Starting,
		Discovery,
		DiscoveryFinished,
		IndexFile,
		RemovingIndexEntries,
		Finished,
		Information,
		ImportantInfo,
		Warning,
		Error
	}
}
