namespace Welberix.Search.Core
{
    /// <summary>
    /// Selects the type of search to perform
    /// </summary>
    public enum SearchModeType
    {
        /// <summary>
        /// Sheduled is 0, the default mode when none is assigned.
        /// </summary>
        Sheduled,
        SinglePhase,
        Deferred
    }
}
