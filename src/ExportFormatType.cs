/*
 * Lists output layouts for exported data: plain, delimited, XML or HTML.
 */
namespace Welberix.Search.Core
{
	public enum ExportFormatType
	{
		Text,
		CommaSeparated,
		TabSeparated,
		XML,
		HTML
	}
}
