namespace Welberix.Search.Core
{
	/// <summary>
	/// Event ids that the native engines pass to SearchEngineCallback and IndexEngineCallback.
	/// </summary>
	internal struct CallbackEvent
	{
		internal enum Enum
		{
			ID_SEARCH_START,
			ID_SEARCH_FINISH,
			ID_SEARCH_FOUNDFILE,
			ID_SEARCH_PROGRESS,
			ETypeProgress,
			ETypeFinish
		}
	}
}
