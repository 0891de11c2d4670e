namespace INTERNAL_CRAWL_INDEX {
    /// <summary>
    /// Native index; its state is an IndexData.
    /// </summary>
    internal struct Index { }

    /// <summary>
    /// Native index manager, a tag for the pointer that IndexManager holds.
    /// </summary>
    internal struct IndexManager { }

    /// <summary>
    /// Native list of indexes; nothing fills it yet.
    /// </summary>
    internal struct IndexList { }
}
