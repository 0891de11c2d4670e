/*
 * Chooses between two regular expression dialects: Boost or Classic.
 */
namespace Welberix.Search.Core
{
	public enum RegularExpressionType
	{
		Boost,
		Classic
	}
}
