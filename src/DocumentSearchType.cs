namespace Welberix.Search.Core
{
    /// <summary>
    /// Used to specify the level of deep search to perform via the built in file type interpreters such as Word, PDF etc.
    /// </summary>
    public enum DocumentSearchType
    {
        /// <summary>
        /// Don't perform any deep searches via the built in file types - this follows the presence of the use native filters in SearchDefinition object
        /// </summary>
        Custom,
        /// <summary>
        /// Perform a deep search of all file types
        /// </summary>
        Deep,
        /// <summary>
        /// Perform a text search for all file types
        /// </summary>
        Text
    }
}
