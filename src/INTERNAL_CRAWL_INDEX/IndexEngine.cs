/*
 * Walks an index's folder and reports the walk to the managed callback as a fixed sequence:
 * Starting, then either Error when no files are found or DiscoveryFinished and one IndexFile per
 * file, then Finished and a final ETypeFinish. The callback and the index state are recovered from
 * the GCHandles behind the two native pointers. Each file's size and UTC last write time are
 * compared with what the previous update recorded. The records are then replaced as a whole, so
 * files deleted since the last update drop out.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Welberix.Search.Core;

namespace INTERNAL_CRAWL_INDEX {
    /// <summary>
    /// Native index engine. Its state is the IndexEngineCallback that its IndexEngine handed it.
    /// </summary>
    internal unsafe struct IndexEngine
    {
        /// <summary>
        /// Indexes the files under the index's folder and reports each step through the callback;
        /// the index then records each file's size and last write time.
        /// </summary>
        internal static void Update(IndexEngine* pThis, Index* pIndex, bool bRecreate)
        {
            IndexEngineCallback fnCallback = std.NativeModule.GetState<IndexEngineCallback>(pThis);
            IndexData data = std.NativeModule.GetState<IndexData>(pIndex);

            fnCallback(CallbackEvent.Enum.ETypeProgress,
                new IndexProgressArgs(IndexProgressState.Starting, 0, 0, 0, 0, data.Folder));
            long nTotalSize;
            FileInfo[] files = std.NativeSearchEngine.ListFiles(data.Folder, out nTotalSize);
            // A missing folder also ends up here, because ListFiles returns an empty array for it;
            // Finished and ETypeFinish still follow.
            if (files.Length == 0)
            {
                fnCallback(CallbackEvent.Enum.ETypeProgress, new IndexProgressArgs(IndexProgressState.Error,
                    0, 0, 0, 0, "No files to index in folder '" + data.Folder + "'"));
            }
            else
            {
                fnCallback(CallbackEvent.Enum.ETypeProgress, new IndexProgressArgs(
                    IndexProgressState.DiscoveryFinished, 0, 0, files.Length, nTotalSize, data.Folder));

                Dictionary<string, (long, DateTime)> recorded = new Dictionary<string, (long, DateTime)>();
                long nCount = 0, nSize = 0;
                foreach (FileInfo file in files)
                {
                    (long, DateTime) record = (file.Length, file.LastWriteTimeUtc);
                    (long, DateTime) last;
                    nCount++;
                    nSize += file.Length;
                    IndexProgressArgs args = new IndexProgressArgs(IndexProgressState.IndexFile,
                        nCount, nSize, files.Length, nTotalSize, file.FullName);
                    // Unchanged needs both an equal size and an equal write time, and recreate
                    // always gives ContentFinish. For example, b.txt rewritten from 6 to 7 bytes
                    // reports ContentFinish.
                    args.FileState = !bRecreate && data.Files.TryGetValue(file.FullName, out last) && last == record
                        ? IndexFileState.Unchanged : IndexFileState.ContentFinish;
                    fnCallback(CallbackEvent.Enum.ETypeProgress, args);
                    recorded[file.FullName] = record;
                }
                data.Files = recorded;
            }
            fnCallback(CallbackEvent.Enum.ETypeProgress,
                new IndexProgressArgs(IndexProgressState.Finished, 0, 0, 0, 0, data.Folder));
            fnCallback(CallbackEvent.Enum.ETypeFinish, null);
        }
    }
}
