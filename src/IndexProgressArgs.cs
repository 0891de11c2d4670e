/*
 * Declares the handler signature for events carrying IndexProgressArgs from a source.
 */
namespace Welberix.Search.Core
{
	public delegate void IndexProgressEventHandler( object source, IndexProgressArgs e );
}
