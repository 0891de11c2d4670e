/*
 * Names locations to search by number. Zero means no special folder, negative values name groups
 * of drives, and positive values name single folders.
 */
namespace Welberix.Search.Core
{
	public enum SpecialFolderType
	{
		None = 0,
		/// <summary>
		/// Negative members count down from -1, so they never collide with None or with any
		/// positive folder value.
		/// </summary>
		AllLocalDrives = -1,
		WindowsInstallDrive = -2,
		MyDocumentsDrive = -3,
		ApplicationDataDrive = -4,

		/// <summary>
		/// Positive values are not contiguous; gaps such as 0x0003 and 0x0004 have no member, so
		/// casting an arbitrary integer may give an unnamed value.
		/// </summary>
		ProgramsGroup = 0x0002,
		MyDocuments = 0x0005,
		Favourites = 0x0006,
		Startup = 0x0007,
		Recent = 0x0008,
		SendTo = 0x0009,
		StartMenu = 0x000B,
		MyMusic = 0x000D,
		MyVideo = 0x000E,
		DesktopFolder = 0x0010,
		MyNetwork = 0x0013,
		Fonts = 0x0014,
		DocumentTemplates = 0x0015,
		CommonStartMenu = 0x0016,
		CommonProgramsGroup = 0x0017,
		CommonStartup = 0x0018,
		CommonDesktopFolder = 0x0019,
		ApplicationData = 0x001A,
		MyPrinters = 0x001B,
		LocalApplicationData = 0x001C,
		AlternativeStartup = 0x001D,
		CommonAlternativeStartup = 0x001E,
		CommonFavourites = 0x001F,
		InternetCache = 0x0020,
		InternetCookies = 0x0021,
		InternetHistory = 0x0022,
		CommonApplicationData = 0x0023,
		WindowsFolder = 0x0024,
		SystemFolder = 0x0025,
		ProgramFiles = 0x0026,
		MyPictures = 0x0027,
		Profile = 0x0028,
		CommonProgramFiles = 0x002B,
		CommonDocumentTemplates = 0x002D,
		CommonDocuments = 0x002E,
		CommonAdminTools = 0x002F,
		AdministrativeTools = 0x0030,
		CommonMyMusic = 0x0035,
		CommonMyPictures = 0x0036,
		CommonMyVideo = 0x0037

	}
}
