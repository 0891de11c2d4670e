using System;

namespace Welberix.Search.Core
{
	/// <summary>
	/// Indicates whether an index is an actual physical index or an index group
	/// </summary>
	public enum IndexType
	{
		/// <summary>
		/// Unknown is 0, so an unset type is neither Index nor Group.
		/// </summary>
		Unknown,
		Index,
		Group
	}
}
