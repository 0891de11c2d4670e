/*
 * Tests the index engine against a temp folder holding a.txt (5 bytes) and sub/b.txt (6 bytes),
 * collecting every progress event and counting finish events. The tests check the event sequence
 * and running counts of a first update, which files a second update calls unchanged, and that
 * recreate reindexes every file. They also check that a threaded update raises its events from
 * another thread, and that a missing folder reports an error and repeated disposal does not throw.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace Welberix.Search.Core.Tests
{
    public class IndexTests : IDisposable
    {
        readonly string m_strFolder = Directory.CreateTempSubdirectory( "index" ).FullName;
        readonly IndexEngine m_engine = new IndexEngine();
        readonly List<IndexProgressArgs> m_events = new List<IndexProgressArgs>();
        int m_nFinished;

        public IndexTests()
        {
            // The lock matters for the threaded test, where events arrive off the test thread and
            // the test later reads the list under the same lock.
            m_engine.OnProgress += ( s, e ) => { lock ( m_events ) m_events.Add( e ); };
            m_engine.OnFinished += ( s, e ) => m_nFinished++;
            Directory.CreateDirectory( Path.Combine( m_strFolder, "sub" ) );
            File.WriteAllText( Path.Combine( m_strFolder, "a.txt" ), "hello" );
            File.WriteAllText( Path.Combine( m_strFolder, "sub", "b.txt" ), "world!" );
        }

        public void Dispose()
        {
            m_engine.Dispose();
            Directory.Delete( m_strFolder, true );
        }

        /// <summary>
        /// Returns a copy of one synchronous update's events, so a later update's Clear does not
        /// change a list that a test still holds.
        /// </summary>
        List<IndexProgressArgs> Update( Index idx, bool bRecreate )
        {
            m_events.Clear();
            m_engine.Update( idx, bRecreate, false );
            return m_events.ToList();
        }

        [Fact]
        public void FirstUpdateIndexesEachFileAndSecondReportsWhatChanged()
        {
            Index idx = new IndexManager().CreateNewIndex( "docs", m_strFolder );
            List<IndexProgressArgs> events = Update( idx, false );

            Assert.Equal( new[] { IndexProgressState.Starting, IndexProgressState.DiscoveryFinished, IndexProgressState.IndexFile,
                IndexProgressState.IndexFile, IndexProgressState.Finished }, events.Select( e => e.IndexState ) );
            Assert.Equal( 1, m_nFinished );
            // Totals are 2 files and 5 + 6 = 11 bytes; ordinal path order puts a.txt before
            // sub/b.txt, so the running size goes 5, then 11.
            Assert.Equal( (2, 11), (events[ 1 ].TotalCount, events[ 1 ].TotalSize) );
            Assert.Equal( (1, 5, Path.Combine( m_strFolder, "a.txt" )), (events[ 2 ].IndexedCount, events[ 2 ].IndexedSize, events[ 2 ].Progress) );
            Assert.Equal( (2, 11, Path.Combine( m_strFolder, "sub", "b.txt" )), (events[ 3 ].IndexedCount, events[ 3 ].IndexedSize, events[ 3 ].Progress) );
            Assert.All( events.Skip( 2 ).Take( 2 ), e => Assert.Equal( IndexFileState.ContentFinish, e.FileState ) );

            // b.txt grows from 6 to 7 bytes and c.txt is new, so only a.txt keeps its record; in
            // path order this gives Unchanged, ContentFinish, ContentFinish.
            File.WriteAllText( Path.Combine( m_strFolder, "sub", "b.txt" ), "changed" );
            File.WriteAllText( Path.Combine( m_strFolder, "c.txt" ), "new" );
            events = Update( idx, false );
            Assert.Equal( new[] { IndexFileState.Unchanged, IndexFileState.ContentFinish, IndexFileState.ContentFinish },
                events.Where( e => e.IndexState == IndexProgressState.IndexFile ).Select( e => e.FileState ) );
            Assert.Equal( 2, m_nFinished );
        }

        [Fact]
        public void RecreateReportsEveryFileAsIndexedAgain()
        {
            Index idx = new IndexManager().CreateNewIndex( "docs", m_strFolder );
            Update( idx, false );
            List<IndexProgressArgs> events = Update( idx, true );
            Assert.Equal( new[] { IndexFileState.ContentFinish, IndexFileState.ContentFinish },
                events.Where( e => e.IndexState == IndexProgressState.IndexFile ).Select( e => e.FileState ) );
        }

        [Fact]
        public void UpdateOnNewThreadReturnsAndRaisesEventsFromThatThread()
        {
            Index idx = new IndexManager().CreateNewIndex( "docs", m_strFolder );
            using ManualResetEventSlim finished = new ManualResetEventSlim();
            int nThread = 0;
            m_engine.OnFinished += ( s, e ) => { nThread = Environment.CurrentManagedThreadId; finished.Set(); };

            m_engine.Update( idx, false, true );

            // The test waits on the finish event because, with true as the third argument, events
            // come from another thread. The 5 events are Starting, DiscoveryFinished, two
            // IndexFile and Finished.
            Assert.True( finished.Wait( 10000 ) );
            Assert.NotEqual( Environment.CurrentManagedThreadId, nThread );
            lock ( m_events )
                Assert.Equal( 5, m_events.Count );
        }

        [Fact]
        public void MissingFolderGivesErrorThenFinishedAndDisposeTwiceIsHarmless()
        {
            string strMissing = Path.Combine( m_strFolder, "missing" );
            IndexManager manager = new IndexManager();
            Index idx = manager.CreateNewIndex( "none", strMissing );
            List<IndexProgressArgs> events = Update( idx, false );

            Assert.Equal( new[] { IndexProgressState.Starting, IndexProgressState.Error, IndexProgressState.Finished },
                events.Select( e => e.IndexState ) );
            // The error event carries its message in Progress, and the message names the missing
            // folder.
            Assert.Contains( strMissing, events[ 1 ].Progress );
            Assert.Equal( 1, m_nFinished );

            // Disposing each object twice must not throw.
            idx.Dispose();
            idx.Dispose();
            manager.Dispose();
            manager.Dispose();
            m_engine.Dispose();
        }
    }
}
