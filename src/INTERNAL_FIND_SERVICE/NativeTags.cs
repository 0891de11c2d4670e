namespace INTERNAL_FIND_SERVICE {
    /// <summary>
    /// Native list of extension plug-ins; nothing fills it yet.
    /// </summary>
    internal struct ExtensionPlugInList { }

    /// <summary>
    /// Native interpreter, a tag for the pointer that ExtensionPlugIn holds.
    /// </summary>
    internal struct IInterpreter2 { }
}
