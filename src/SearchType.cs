namespace Welberix.Search.Core
{
	/// <summary>
	/// The kind of search that a SearchCriteria describes.
	/// </summary>
	internal struct SearchType
	{
		internal enum Enum
		{
			FileSearch
		}
	}
}
