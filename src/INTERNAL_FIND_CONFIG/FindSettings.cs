namespace INTERNAL_FIND_CONFIG {
    /// <summary>
    /// State of a native SearchConfigData and of a native ParmsFind: what a search looks for.
    /// </summary>
    internal class FindSettings
    {
        internal string LookIn = "";
        internal string FileName = "";
        internal string ContainingText = "";
    }
}
