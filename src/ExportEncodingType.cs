/*
 * Lists text encodings for export, differing in byte order and byte-order mark.
 */
namespace Welberix.Search.Core
{
	public enum ExportEncodingType
	{
		ASCII,
		UTF16_LittleEndian,
		UTF16_BigEndian ,
		UTF8_WithBOM,
		UTF8_NoBOM
	}
}
