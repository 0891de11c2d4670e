/*
 * Declares the handler signature for events carrying FileFoundArgs from a source.
 */
namespace Welberix.Search.Core
{
	public delegate void FileFoundEventHandler( object source, FileFoundArgs e );
}
