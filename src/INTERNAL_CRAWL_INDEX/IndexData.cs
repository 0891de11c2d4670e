using System;
using System.Collections.Generic;

namespace INTERNAL_CRAWL_INDEX {
    /// <summary>
    /// State of a native Index: its name, its folder and, since its last update, each file's size
    /// and last write time by path.
    /// </summary>
    internal class IndexData
    {
        internal string Name;
        internal string Folder;
        internal Dictionary<string, (long, DateTime)> Files = new Dictionary<string, (long, DateTime)>();

        internal IndexData(string strName, string strFolder)
        {
            Name = strName;
            Folder = strFolder;
        }
    }
}
