/*
 * Categorises extension plug-ins; Unknown is zero, so it is the default.
 */
namespace Welberix.Search.Core
{
	public enum ExtensionPlugInType
	{
		Unknown,
		CompositeFile,
		TextConverter,
		TextInterpreter,
		IFilter,
		DefaultInterpreter,
		EmailRepository
	}
}
