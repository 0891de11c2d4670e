/*
 * Runs the library from the command line: it creates an index over FOLDER, updates it twice,
 * printing each progress event, then searches FOLDER for the optional NAME pattern and TEXT and
 * prints each found file's line count and first line. The first update passes true as the second
 * argument and so reindexes every file. The second passes false, so files whose size and write
 * time did not change are reported as Unchanged.
 */
using System;
using Welberix.Search.Core;
using Index = Welberix.Search.Core.Index;

namespace Example
{
    /// <summary>
    /// Indexes FOLDER twice, then searches it for files named like NAME that contain TEXT.
    /// Usage: dotnet run --project example -- FOLDER [NAME] [TEXT]
    /// </summary>
    static class Program
    {
        static int Main( string[] args )
        {
            // Exit code 2 marks a usage error, apart from the 0 of a completed run.
            if ( args.Length < 1 || args.Length > 3 )
            {
                Console.Error.WriteLine( "usage: dotnet run --project example -- FOLDER [NAME] [TEXT]" );
                return 2;
            }

            using ( IndexManager manager = new IndexManager() )
            using ( Index idx = manager.CreateNewIndex( "example", args[ 0 ] ) )
            using ( IndexEngine indexer = new IndexEngine() )
            {
                indexer.OnProgress += ( s, e ) => Console.WriteLine( "index {0} {1}/{2} files {3}/{4} bytes {5} {6}",
                    e.IndexState, e.IndexedCount, e.TotalCount, e.IndexedSize, e.TotalSize, e.FileState, e.Progress );
                indexer.OnFinished += ( s, e ) => Console.WriteLine( "index finished" );
                indexer.Update( idx, true, false );
                indexer.Update( idx, false, false );
            }

            using ( SearchEngine engine = new SearchEngine() )
            using ( SearchCriteria criteria = engine.CreateSearchCriteria() )
            {
                engine.OnSearchStarted += ( s, e ) => Console.WriteLine( "search started" );
                engine.OnSearchFinished += ( s, e ) => Console.WriteLine( "search finished" );
                engine.OnFileFound += ( s, e ) =>
                {
                    // Only the first line of each found file is printed, with a trailing carriage
                    // return trimmed so CRLF files print cleanly.
                    foreach ( SearchResultItem item in e.FoundItems )
                        Console.WriteLine( "found {0} lines: {1}", item.LineCount, item.Text.Split( '\n' )[ 0 ].TrimEnd( '\r' ) );
                };
                criteria.LookIn = args[ 0 ];
                // An empty name or text matches every file, because the native search skips a test
                // whose pattern is null or empty.
                criteria.FileName = args.Length > 1 ? args[ 1 ] : "";
                criteria.ContainingText = args.Length > 2 ? args[ 2 ] : "";
                // Edits to the criteria take effect only here; the tests show that a Start without
                // this call still uses the earlier settings.
                criteria.ApplyChanges();
                engine.Start( criteria );
                // The tests read the results right after Start, so the search has finished by this
                // line.
                Console.WriteLine( "{0} files found", engine.SearchResultItems.Count );
            }
            return 0;
        }
    }
}
