/*
 * Tests the search engine against a temp folder with four files of known text, reusing one
 * criteria object whose LookIn is set once. Found applies a name pattern and text, runs a search
 * and returns each result's text. The tests cover event order and progress counts, wildcard names
 * and case-insensitive text, and that edits wait for ApplyChanges. They also check that each
 * FoundItems batch and each Start's results are fresh, the enumerator and range rules of the
 * collections, an empty LookIn, and repeated disposal.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace Welberix.Search.Core.Tests
{
    public class SearchTests : IDisposable
    {
        readonly string m_strFolder = Directory.CreateTempSubdirectory( "search" ).FullName;
        readonly SearchEngine m_engine = new SearchEngine();
        readonly SearchCriteria m_criteria;

        public SearchTests()
        {
            Directory.CreateDirectory( Path.Combine( m_strFolder, "sub" ) );
            // File sizes are 24, 12, 11 and 5 bytes, 52 in total, as the progress check expects;
            // only a.txt and sub/c.txt contain "hello" in any case.
            File.WriteAllText( Path.Combine( m_strFolder, "a.txt" ), "Hello World\nsecond line\n" );
            File.WriteAllText( Path.Combine( m_strFolder, "b.log" ), "nothing here" );
            File.WriteAllText( Path.Combine( m_strFolder, "sub", "c.txt" ), "hello again" );
            File.WriteAllText( Path.Combine( m_strFolder, "sub", "d.md" ), "other" );
            m_criteria = m_engine.CreateSearchCriteria();
            m_criteria.LookIn = m_strFolder;
            m_criteria.ApplyChanges();
        }

        public void Dispose()
        {
            m_engine.Dispose();
            Directory.Delete( m_strFolder, true );
        }

        /// <summary>
        /// ApplyChanges comes before Start because the search reads the settings copied at that
        /// call, not the live criteria.
        /// </summary>
        List<string> Found( string strName, string strText )
        {
            m_criteria.FileName = strName;
            m_criteria.ContainingText = strText;
            m_criteria.ApplyChanges();
            m_engine.Start( m_criteria );
            return m_engine.SearchResultItems.Cast<SearchResultItem>().Select( item => item.Text ).ToList();
        }

        [Fact]
        public void SearchRaisesItsEventsInOrderAndFindsFilesWithTheirText()
        {
            List<string> log = new List<string>();
            ProgressArgs last = null;
            m_engine.OnSearchStarted += ( s, e ) => log.Add( "start" );
            m_engine.OnProgress += ( s, e ) => { log.Add( Path.GetRelativePath( m_strFolder, e.CurrentLocation ) ); last = e; };
            m_engine.OnFileFound += ( s, e ) => log.Add( "found " + e.FoundItems.Count );
            m_engine.OnSearchFinished += ( s, e ) => log.Add( "finish" );

            Found( "", "hello" );

            // Each file's progress event comes before its found event, and files arrive in ordinal
            // path order, so b.log sits between a.txt and sub/c.txt.
            Assert.Equal( new[] { "start", "a.txt", "found 1", "b.log", Path.Combine( "sub", "c.txt" ), "found 1",
                Path.Combine( "sub", "d.md" ), "finish" }, log );
            Assert.Equal( (4, 4, 52, 52), (last.SearchedCount, last.TotalCount, last.SearchedSize, last.TotalSize) );
            Assert.Equal( 2, m_engine.SearchResultItems.Count );
            // a.txt's text ends with a newline and is expected to count 2 lines; a default item is
            // expected to have empty text and 0 lines.
            Assert.Equal( ("Hello World\nsecond line\n", 2), (m_engine.SearchResultItems[ 0 ].Text, m_engine.SearchResultItems[ 0 ].LineCount) );
            Assert.Equal( ("hello again", 1), (m_engine.SearchResultItems[ 1 ].Text, m_engine.SearchResultItems[ 1 ].LineCount) );
            Assert.Equal( ("", 0), (new SearchResultItem().Text, new SearchResultItem().LineCount) );
        }

        [Fact]
        public void FileNameIsAWildcardAndContainingTextIgnoresCase()
        {
            Assert.Equal( 4, Found( "", "" ).Count );
            Assert.Equal( new[] { "Hello World\nsecond line\n", "hello again" }, Found( "*.TXT", "" ) );
            Assert.Equal( new[] { "nothing here" }, Found( "?.log", "" ) );
            // ? matches exactly one character, so ?.log matches b.log but ??.log matches nothing.
            Assert.Empty( Found( "??.log", "" ) );
            Assert.Equal( new[] { "hello again" }, Found( "", "AGAIN" ) );
            // Both tests must pass: sub/c.txt contains hello but fails the a* name pattern, so
            // only a.txt is found.
            Assert.Equal( new[] { "Hello World\nsecond line\n" }, Found( "a*", "hello" ) );
        }

        [Fact]
        public void AnEditTakesEffectOnlyAtApplyChanges()
        {
            m_criteria.FileName = "*.md";
            // Without ApplyChanges the search still uses the empty name from the constructor, so
            // all 4 files are found.
            m_engine.Start( m_criteria );
            Assert.Equal( 4, m_engine.SearchResultItems.Count );
            m_criteria.ApplyChanges();
            m_engine.Start( m_criteria );
            Assert.Equal( new[] { "other" }, m_engine.SearchResultItems.Cast<SearchResultItem>().Select( item => item.Text ) );
        }

        [Fact]
        public void FoundItemsHoldTheItemsSinceThePreviousEventAndStartClearsTheLastResults()
        {
            List<string> found = new List<string>();
            m_engine.OnFileFound += ( s, e ) =>
            {
                foreach ( SearchResultItem item in e.FoundItems )
                    found.Add( item.Text );
                Assert.Same( e.FoundItems.getObject( 0 ), e.FoundItems[ 0 ] );
            };
            Found( "*.txt", "" );
            // The second run yields each text again while the result count stays 2. Start
            // therefore clears earlier results, and each FoundItems batch holds only the newly
            // found item.
            Found( "*.txt", "" );
            Assert.Equal( new[] { "Hello World\nsecond line\n", "hello again", "Hello World\nsecond line\n", "hello again" }, found );
            Assert.Equal( 2, m_engine.SearchResultItems.Count );
        }

        [Fact]
        public void CollectionsKeepTheEnumeratorAndRangeRulesAndClearEmptiesThem()
        {
            Found( "", "hello" );
            SearchResultItemCollection items = m_engine.SearchResultItems;
            IEnumerator e = items.GetEnumerator();
            // Current throws both before the first MoveNext and after the last.
            Assert.Throws<InvalidOperationException>( () => e.Current );
            Assert.True( e.MoveNext() );
            Assert.Same( items[ 0 ], e.Current );
            Assert.True( e.MoveNext() );
            Assert.False( e.MoveNext() );
            Assert.Throws<InvalidOperationException>( () => e.Current );
            Assert.Throws<ArgumentOutOfRangeException>( () => items[ 2 ] );
            Assert.Throws<ArgumentOutOfRangeException>( () => items.getObject( -1 ) );

            // After Clear, index 0 is out of range like any other index past the count.
            items.Clear();
            Assert.Equal( 0, items.Count );
            Assert.Empty( items );
            Assert.Throws<ArgumentOutOfRangeException>( () => items[ 0 ] );

            Assert.Empty( new TextLineCollection() );
            Assert.Empty( new TextMatchCollection() );
            Assert.Empty( new ExtensionPlugInCollection() );
            // A new IndexCollection has no items, so even index 0 is out of range.
            Assert.Throws<ArgumentOutOfRangeException>( () => new IndexCollection().getObject( 0 ) );
        }

        [Fact]
        public void EmptyLookInStartsAndFinishesWithNothingFound()
        {
            List<string> log = new List<string>();
            m_engine.OnSearchStarted += ( s, e ) => log.Add( "start" );
            m_engine.OnProgress += ( s, e ) => log.Add( "progress" );
            m_engine.OnSearchFinished += ( s, e ) => log.Add( "finish" );
            // ListFiles treats an empty path as no folder and returns nothing, so only the start
            // and finish events are raised.
            m_criteria.LookIn = "";
            Assert.Empty( Found( "", "" ) );
            Assert.Equal( new[] { "start", "finish" }, log );
        }

        [Fact]
        public void DisposeDropsTheResultsAndASecondDisposeIsHarmless()
        {
            Found( "", "" );
            SearchResultItemCollection items = m_engine.SearchResultItems;
            m_engine.Dispose();
            m_engine.Dispose();
            // After Dispose, a new empty result collection is expected in place of the old one.
            Assert.NotSame( items, m_engine.SearchResultItems );
            Assert.Equal( 0, m_engine.SearchResultItems.Count );
            m_criteria.Dispose();
            m_criteria.Dispose();
        }
    }
}
