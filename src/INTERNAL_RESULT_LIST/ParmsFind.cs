using INTERNAL_FIND_CONFIG;

namespace INTERNAL_RESULT_LIST {
    /// <summary>
    /// Native search parameters, the FindSettings that a search reads.
    /// </summary>
    internal unsafe struct ParmsFind
    {
        /// <summary>
        /// Copies the configuration into the parameters.
        /// </summary>
        internal static void Assign(ParmsFind* pThis, SearchConfigData* pData)
        {
            FindSettings parms = std.NativeModule.GetState<FindSettings>(pThis);
            FindSettings data = std.NativeModule.GetState<FindSettings>(pData);
            parms.LookIn = data.LookIn;
            parms.FileName = data.FileName;
            parms.ContainingText = data.ContainingText;
        }
    }
}
