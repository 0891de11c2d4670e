/*
 * Declares the handler signature for events carrying ProgressArgs from a source.
 */
namespace Welberix.Search.Core
{
	public delegate void ProgressEventHandler( object source, ProgressArgs e );
}
