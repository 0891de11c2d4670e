namespace INTERNAL_RESULT_LIST {
    /// <summary>
    /// Native result list; public because SearchResultItemCollection._getInternalResultList
    /// returns it. Its state is the list of found file paths.
    /// </summary>
    public struct IResultList { }

    /// <summary>
    /// Native result document, the IResultList that a SearchResultItemCollection creates.
    /// </summary>
    internal struct ResultDoc { }

    /// <summary>
    /// Native result item; its state is the found file's path.
    /// </summary>
    internal struct ResultItem { }

    /// <summary>
    /// Native index parameters, a tag for the pointer that IndexContentCriteria holds.
    /// </summary>
    internal struct ParmsIndex { }
}
