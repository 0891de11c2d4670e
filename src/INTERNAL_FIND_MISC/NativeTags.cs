namespace INTERNAL_FIND_MISC {
    // Tags for the pointers that the date, time, size, attribute, scripting and folder wrappers
    // hold.
    internal struct DateOffset { }
    internal struct DateRange { }
    internal struct DateTimeValue { }
    internal struct FileAttributeList { }
    internal struct SizeRange { }
    internal struct TimeValue { }
    internal struct DateValue { }
    internal struct SizeValue { }
    internal struct ScriptingCriteria { }
    internal struct FolderNode { }
}
