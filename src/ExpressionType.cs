using System;

namespace Welberix.Search.Core
{
	/// <summary>
	/// The type of search expressions
	/// </summary>
    public enum ExpressionType
    {
        /// <summary>
        /// A boolean expression
        /// </summary>
        Boolean,
        /// <summary>
        /// An exact string 
        /// </summary>
        Exact,
        /// <summary>
        /// A boost reg exp
        /// </summary>
        RegExp,
        /// <summary>
        /// RESERVED holds value 3. Removing it would move DosExp from 4 to 3 and shift every later
        /// member down by one, so each of them would map to a different number than before.
        /// </summary>
        RESERVED,
        /// <summary>
        /// Wildcard matching of the file name (not valid for content searching)
        /// </summary>
        DosExp,
        /// <summary>
        /// An exact string to match a file hash
        /// </summary>
        FileHash,
        /// <summary>
        /// A boolean regular expression
        /// </summary>
        BooleanRegEx,
        /// <summary>
        /// Exact string that gets updated to match the whole word  
        /// </summary>
        WholeWord,
        /// <summary>
        /// Only used by the SearchFilter object to indicate the presence of a predefined query string
        /// </summary>
        Preset,
        /// <summary>
        /// A boost regular expression match processed across multiple lines
        /// </summary>
        RegexMultiLine,
        /// <summary>
        /// Fuzzy match expressions based on Levenshtein distance
        /// </summary>
        Fuzzy,
        /// <summary>
        /// A boost expression that has anchors on start and end of expression
        /// </summary>
        Anchored
    }
}
