using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Enumeration;
using Welberix.Search.Core;
using INTERNAL_FIND_CONFIG;
using INTERNAL_RESULT_LIST;

namespace std {
    /// <summary>
    /// Native search engine. Its state is the SearchEngineCallback that its SearchEngine handed it.
    /// </summary>
    internal unsafe struct NativeSearchEngine
    {
        /// <summary>
        /// The files under strFolder and its sub-folders in ordinal path order, and their total size;
        /// none when it is not a folder.
        /// </summary>
        internal static FileInfo[] ListFiles(string strFolder, out long nTotalSize)
        {
            nTotalSize = 0;
            if (!Directory.Exists(strFolder))
                return new FileInfo[0];
            FileInfo[] files = new DirectoryInfo(strFolder).GetFiles("*", SearchOption.AllDirectories);
            Array.Sort(files, (a, b) => string.CompareOrdinal(a.FullName, b.FullName));
            foreach (FileInfo file in files)
                nTotalSize += file.Length;
            return files;
        }

        /// <summary>
        /// Searches the folder that pParms names, adds each match to pResults and reports through
        /// the callback: start, progress per file, found per match, finish.
        /// </summary>
        internal static void Search(NativeSearchEngine* pThis, ParmsFind* pParms, IResultList* pResults)
        {
            SearchEngineCallback fnCallback = NativeModule.GetState<SearchEngineCallback>(pThis);
            FindSettings parms = NativeModule.GetState<FindSettings>(pParms);
            List<string> listFound = NativeModule.GetState<List<string>>(pResults);

            fnCallback(CallbackEvent.Enum.ID_SEARCH_START, null);
            long nTotalSize;
            FileInfo[] files = ListFiles(parms.LookIn, out nTotalSize);
            long nCount = 0, nSize = 0;
            foreach (FileInfo file in files)
            {
                nCount++;
                nSize += file.Length;
                fnCallback(CallbackEvent.Enum.ID_SEARCH_PROGRESS,
                    new ProgressArgs(nCount, nSize, files.Length, nTotalSize, file.FullName));
                bool bNameMatch = string.IsNullOrEmpty(parms.FileName)
                    || FileSystemName.MatchesSimpleExpression(parms.FileName, file.Name, true);
                if (bNameMatch && (string.IsNullOrEmpty(parms.ContainingText)
                    || File.ReadAllText(file.FullName).Contains(parms.ContainingText, StringComparison.OrdinalIgnoreCase)))
                {
                    listFound.Add(file.FullName);
                    fnCallback(CallbackEvent.Enum.ID_SEARCH_FOUNDFILE, null);
                }
            }
            fnCallback(CallbackEvent.Enum.ID_SEARCH_FINISH, null);
        }
    }
}
