/*
 * Internal interface exposing a count and element retrieval by integer index.
 */
namespace Welberix.Search.Core
{
	internal interface ICollection
	{
		int Count{ get; }
		object getObject( int nIndex );
	}
}
