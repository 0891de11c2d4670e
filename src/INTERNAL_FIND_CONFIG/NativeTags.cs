namespace INTERNAL_FIND_CONFIG {
    /// <summary>
    /// Native search configuration; its state is a FindSettings that the criteria edit.
    /// </summary>
    internal struct SearchConfigData { }

    /// <summary>
    /// Native export criteria, a tag for the pointer that ExportCriteria holds.
    /// </summary>
    internal struct ExportCriteria { }
}
