namespace Welberix.Search.Core
{
	/// <summary>
	/// Native text hit, a tag for the pointer that TextMatch holds.
	/// </summary>
	internal struct CTextLineHitPtr { }

	/// <summary>
	/// Native list of text hits; nothing fills it yet.
	/// </summary>
	internal struct TextLineHitPtrList { }
}
