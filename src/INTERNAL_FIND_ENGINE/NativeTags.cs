namespace INTERNAL_FIND_ENGINE {
    /// <summary>
    /// Native list of text lines; nothing fills it yet.
    /// </summary>
    internal struct TextItemList { }
}
