namespace Welberix.Search.Core
{
	/// <summary>
	/// Used to specify the desired file attribute state in a search
	/// </summary>
	public enum AttributeState
	{
		/// <summary>
		/// The file attribute can be at any state
		/// </summary>
		Either,
		/// <summary>
		/// The file attribute must be off
		/// </summary>
		Off,
		/// <summary>
		/// The file attribute must be on
		/// </summary>
		On
	}
}
