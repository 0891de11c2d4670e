/*
 * Managed wrappers over native search, index and configuration objects, plus the event argument
 * classes they raise. Each wrapper keeps one or more raw INTERNAL_* pointers and hands each of
 * them to std.NativeModule.Release from both its finalizer and its Dispose path. Dispose also
 * calls GC.SuppressFinalize and GC.KeepAlive, so the finalizer cannot run during or after an
 * explicit dispose. IndexEngine gives FireEvent to the native engine as its callback and turns
 * native Progress and Finish events into OnProgress and OnFinished. The collections read counts
 * and items from native lists and enumerate through the shared CollectionEnum, which calls back
 * into each collection's getObject; only SearchResultItemCollection keeps the item wrappers it
 * makes.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;


namespace Welberix.Search.Core
{
    #region Event argument types
    /// <summary>
    /// Search progress snapshot handed to handlers: how many files and bytes have been searched so
    /// far, the totals they are measured against, and the location being searched. The fields are
    /// public and writable, so any handler can change them.
    /// </summary>
    public class ProgressArgs: EventArgs
    {
        public long SearchedCount;
        public long SearchedSize;
        public long TotalCount;
        public long TotalSize;
        public string CurrentLocation;

        /// <summary>
        /// Copies each parameter into its field without any check, so searched values larger than
        /// the totals, or a null location, are kept as given.
        /// </summary>
        public ProgressArgs( long nCurrentCount,
            long nCurrentSize,
            long nTotalCount,
            long nTotalSize,
            string strLocation )
        {
            this.SearchedCount = nCurrentCount;
            this.SearchedSize = nCurrentSize;
            this.TotalCount = nTotalCount;
            this.TotalSize = nTotalSize;
            this.CurrentLocation = strLocation;
        }
    }

    /// <summary>
    /// Index progress snapshot that IndexEngine.FireEvent passes unchanged to OnProgress: the
    /// engine state, a progress text, and the indexed counts and sizes against the totals.
    /// </summary>
    public class IndexProgressArgs : EventArgs
    {
        public IndexProgressState IndexState;
        public IndexFileState FileState;
        public string Progress;
        public long IndexedCount;
        public long IndexedSize;
        public long TotalCount;
        public long TotalSize;

        /// <summary>
        /// Fills the state, the text and the four counters from its parameters, with no range
        /// checks.
        /// </summary>
        public IndexProgressArgs( IndexProgressState stateProgress,
            long nIndexedCount,
            long nIndexedSize,
            long nTotalCount,
            long nTotalSize,
            string strProgress )
        {
            this.IndexState = stateProgress;
            this.Progress = strProgress;
            this.IndexedCount = nIndexedCount;
            this.IndexedSize = nIndexedSize;
            this.TotalCount = nTotalCount;
            this.TotalSize = nTotalSize;
        }
    }
    #endregion

    #region IndexEngine
    public partial class IndexEngine: IDisposable
    {
        /// <summary>
        /// Pointer to the native engine, set in the constructor and released by removeWrapper;
        /// updateIndex reads it, possibly from a thread other than the caller's.
        /// </summary>
        unsafe INTERNAL_CRAWL_INDEX.IndexEngine* m_pptrImpl;

        /// <summary>
        /// Creates the native engine and hands it the callback, the only road from the engine to
        /// OnProgress and OnFinished.
        /// </summary>
        public unsafe IndexEngine()
        {
            // The delegate wraps this instance's FireEvent, so native events for this engine reach
            // the OnProgress and OnFinished handlers of this object.
            m_pptrImpl = std.NativeModule.Create<INTERNAL_CRAWL_INDEX.IndexEngine>( new IndexEngineCallback( FireEvent ) );
        }

        /// <summary>
        /// Public entry point. bRecreate is passed to the native Update unchanged, and
        /// bRunOnNewThread decides whether the call blocks until the update is done.
        /// </summary>
        public void Update( Index idx, bool bRecreate, bool bRunOnNewThread )
        {
            updateIndex( idx, bRecreate, bRunOnNewThread );
        }

        /// <summary>
        /// Has the native engine update the index: on a new thread when bRunOnNewThread, else
        /// before this returns.
        /// </summary>
        unsafe void updateIndex( Index idx, bool bRecreate, bool bRunOnNewThread )
        {
            // The lambda captures this and idx, so both stay referenced for as long as the work
            // runs, on whichever thread runs it.
            System.Threading.ThreadStart work = () =>
            {
                INTERNAL_CRAWL_INDEX.IndexEngine.Update( m_pptrImpl, idx.m_pptrIndex, bRecreate );
                // Keeps the Index wrapper reachable until the native Update has returned, so its
                // finalizer cannot release m_pptrIndex while the engine still reads it.
                GC.KeepAlive( idx );
            };
            // With true, the method returns as soon as the thread starts, and an exception from
            // the native Update is not caught here. With false, the work runs and any exception is
            // thrown on the caller's thread.
            if ( bRunOnNewThread )
                new System.Threading.Thread( work ).Start();
            else
                work();
        }

        /// <summary>
        /// Called by the native engine through the callback set up in the constructor; it maps the
        /// event kind onto one of the two managed events.
        /// </summary>
        internal void FireEvent( CallbackEvent.Enum nEventType, IndexProgressArgs args )
        {
            // Finish raises OnFinished with EventArgs.Empty and ignores args. Only Progress
            // passes the arguments on. Any other event type raises nothing.
            if ( nEventType == CallbackEvent.Enum.ETypeFinish )
            {
                // The null check skips raising an event that has no subscribers.
                if ( OnFinished != null )
                    OnFinished( this, EventArgs.Empty );
            }
            else if ( nEventType == CallbackEvent.Enum.ETypeProgress )
            {
                if ( OnProgress != null )
                    OnProgress( this, args );
            }
        }

        #region Events

        /// <summary>
        /// Raised by FireEvent for each native Progress event, carrying the engine's
        /// IndexProgressArgs.
        /// </summary>
        public event IndexProgressEventHandler OnProgress;
        /// <summary>
        /// Raised by FireEvent on a native Finish event; it carries no data.
        /// </summary>
        public event EventHandler OnFinished;

        #endregion

        #region IDisposable Members
        /// <summary>
        /// The finalizer releases the engine pointer directly, without going through Dispose(bool).
        /// </summary>
        ~IndexEngine()
        {
            removeWrapper();
        }

        /// <summary>
        /// Frees the native engine block, once.
        /// </summary>
        unsafe void removeWrapper()
        {
            std.NativeModule.Release( ref m_pptrImpl );
        }

        /// <summary>
        /// The disposing flag is not consulted: the finalizer and Dispose release the engine in the
        /// same way.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose( bool disposing )
        {
            removeWrapper();
        }

        /// <summary>
        /// SuppressFinalize stops the finalizer from releasing the engine a second time later, and
        /// KeepAlive holds the object reachable until Dispose has finished.
        /// </summary>
        public void Dispose()
        {
            Dispose( true );
            System.GC.SuppressFinalize( this );
            System.GC.KeepAlive( this );
        }
        #endregion
    }
    #endregion

    #region FileFoundArgs

    /// <summary>
    /// Carries found items to handlers. It holds the collection reference it was given, not a copy,
    /// so later changes to that collection show through.
    /// </summary>
    public class FileFoundArgs : EventArgs
    {
        public SearchResultItemCollection FoundItems;

        public FileFoundArgs(SearchResultItemCollection listFound)
        {
            // Stores the reference as given; a null collection is accepted.
            this.FoundItems = listFound;
        }
    }
    #endregion

    #region DateOffset

    public partial class DateOffset: IDisposable
    {
        /// <summary>
        /// Pointer to the native date offset, handed to Release by removeWrapper.
        /// </summary>
        unsafe INTERNAL_FIND_MISC.DateOffset* m_pptrOffset;

        #region IDisposable Members
        ~DateOffset()
        {
            removeWrapper();
        }

        /// <summary>
        /// Frees each native block this wrapper holds, once.
        /// </summary>
        unsafe void removeWrapper()
        {
            std.NativeModule.Release( ref m_pptrOffset );
        }

        /// <summary>
        /// The release is the same whether or not the call comes from Dispose; disposing is
        /// ignored.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose( bool disposing )
        {
            removeWrapper();
        }

        public void Dispose()
        {
            Dispose( true );
            System.GC.SuppressFinalize( this );
            System.GC.KeepAlive( this );
        }
        #endregion
    }
    #endregion

    #region DateRange

    public partial class DateRange: IDisposable
    {
        /// <summary>
        /// Pointer to the native date range, released from both the finalizer and Dispose.
        /// </summary>
        unsafe INTERNAL_FIND_MISC.DateRange* m_pptrRange;

        #region IDisposable Members
        ~DateRange()
        {
            removeWrapper();
        }

        /// <summary>
        /// Frees each native block this wrapper holds, once.
        /// </summary>
        unsafe void removeWrapper()
        {
            std.NativeModule.Release( ref m_pptrRange );
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose( bool disposing )
        {
            removeWrapper();
        }

        /// <summary>
        /// After this returns, the finalizer will not run, so the native range is released only
        /// along this path.
        /// </summary>
        public void Dispose()
        {
            Dispose( true );
            System.GC.SuppressFinalize( this );
            System.GC.KeepAlive( this );
        }
        #endregion
    }
    #endregion

    #region DateTimeValue

    public partial class DateTimeValue : IDisposable
    {
        /// <summary>
        /// Pointer to the native date-and-time value; removeWrapper is the only shown code that
        /// touches it.
        /// </summary>
        unsafe INTERNAL_FIND_MISC.DateTimeValue* m_pptrDateTime;

        #region IDisposable Members
        ~DateTimeValue()
        {
            removeWrapper();
        }

        /// <summary>
        /// Frees each native block this wrapper holds, once.
        /// </summary>
        unsafe void removeWrapper()
        {
            std.NativeModule.Release( ref m_pptrDateTime );
        }

        /// <summary>
        /// Ignores disposing, as the other single-pointer wrappers do.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose( bool disposing )
        {
            removeWrapper();
        }

        public void Dispose()
        {
            Dispose( true );
            System.GC.SuppressFinalize( this );
            System.GC.KeepAlive( this );
        }
        #endregion
    }
    #endregion

    #region FileAttributes

    public partial class FileAttributes: IDisposable
    {
        /// <summary>
        /// Pointer to the native list of file attributes, owned by this wrapper.
        /// </summary>
        unsafe INTERNAL_FIND_MISC.FileAttributeList* m_pptrAttr;

        #region IDisposable Members
        ~FileAttributes()
        {
            removeWrapper();
        }

        /// <summary>
        /// Frees each native block this wrapper holds, once.
        /// </summary>
        unsafe void removeWrapper()
        {
            std.NativeModule.Release( ref m_pptrAttr );
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose( bool disposing )
        {
            removeWrapper();
        }

        /// <summary>
        /// Disposing releases the attribute list at once, instead of waiting for finalization.
        /// </summary>
        public void Dispose()
        {
            Dispose( true );
            System.GC.SuppressFinalize( this );
            System.GC.KeepAlive( this );
        }
        #endregion
    }
    #endregion

    #region SizeRange

    public partial class SizeRange: IDisposable
    {
        /// <summary>
        /// Pointer to the native size range, released through removeWrapper.
        /// </summary>
        unsafe INTERNAL_FIND_MISC.SizeRange* m_pptrSize;

        #region IDisposable Members
        ~SizeRange()
        {
            removeWrapper();
        }

        /// <summary>
        /// Frees each native block this wrapper holds, once.
        /// </summary>
        unsafe void removeWrapper()
        {
            std.NativeModule.Release( ref m_pptrSize );
        }

        /// <summary>
        /// The same release runs for both values of disposing.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose( bool disposing )
        {
            removeWrapper();
        }

        public void Dispose()
        {
            Dispose( true );
            System.GC.SuppressFinalize( this );
            System.GC.KeepAlive( this );
        }
        #endregion
    }
    #endregion

    #region TimeOffset

    public partial class TimeOffset: IDisposable
    {
        /// <summary>
        /// Pointer to the native offset block, released through removeWrapper.
        /// </summary>
        unsafe INTERNAL_FIND_MISC.DateOffset* m_pptrOffset;

        #region IDisposable Members
        ~TimeOffset()
        {
            removeWrapper();
        }

        /// <summary>
        /// Frees each native block this wrapper holds, once.
        /// </summary>
        unsafe void removeWrapper()
        {
            std.NativeModule.Release( ref m_pptrOffset );
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose( bool disposing )
        {
            removeWrapper();
        }

        public void Dispose()
        {
            Dispose( true );
            System.GC.SuppressFinalize( this );
            System.GC.KeepAlive( this );
        }
        #endregion
    }
    #endregion

    #region TimeValue

    public partial class TimeValue : IDisposable
    {
        /// <summary>
        /// Pointer to the native time value, owned by this wrapper.
        /// </summary>
        unsafe INTERNAL_FIND_MISC.TimeValue* m_pptrTime;

        #region IDisposable Members
        ~TimeValue()
        {
            removeWrapper();
        }

        /// <summary>
        /// Frees each native block this wrapper holds, once.
        /// </summary>
        unsafe void removeWrapper()
        {
            std.NativeModule.Release( ref m_pptrTime );
        }

        /// <summary>
        /// Releases the time value without consulting disposing.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose( bool disposing )
        {
            removeWrapper();
        }

        public void Dispose()
        {
            Dispose( true );
            System.GC.SuppressFinalize( this );
            System.GC.KeepAlive( this );
        }
        #endregion
    }
    #endregion

    #region DateValue

    public partial class DateValue : IDisposable
    {
        /// <summary>
        /// Pointer to the native date value, released by removeWrapper.
        /// </summary>
        unsafe INTERNAL_FIND_MISC.DateValue* m_pptrDate;

        #region IDisposable Members
        ~DateValue()
        {
            removeWrapper();
        }

        /// <summary>
        /// Frees each native block this wrapper holds, once.
        /// </summary>
        unsafe void removeWrapper()
        {
            std.NativeModule.Release( ref m_pptrDate );
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose( bool disposing )
        {
            removeWrapper();
        }

        /// <summary>
        /// KeepAlive after SuppressFinalize keeps this object reachable until the release has
        /// finished.
        /// </summary>
        public void Dispose()
        {
            Dispose( true );
            System.GC.SuppressFinalize( this );
            System.GC.KeepAlive( this );
        }
        #endregion
    }
    #endregion

    #region SizeValue

    public partial class SizeValue : IDisposable
    {
        /// <summary>
        /// Pointer to the native size value, owned by this wrapper.
        /// </summary>
        unsafe INTERNAL_FIND_MISC.SizeValue* m_pptrValue;

        #region IDisposable Members
        ~SizeValue()
        {
            removeWrapper();
        }

        /// <summary>
        /// Frees each native block this wrapper holds, once.
        /// </summary>
        unsafe void removeWrapper()
        {
            std.NativeModule.Release( ref m_pptrValue );
        }

        /// <summary>
        /// Same release path as the finalizer; disposing is not consulted.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose( bool disposing )
        {
            removeWrapper();
        }

        public void Dispose()
        {
            Dispose( true );
            System.GC.SuppressFinalize( this );
            System.GC.KeepAlive( this );
        }
        #endregion
    }
    #endregion

    #region IndexContentCriteria

    public partial class IndexContentCriteria : IDisposable
    {
        /// <summary>
        /// Pointer to the native index search parameters, a result-list block rather than a
        /// find-misc block.
        /// </summary>
        unsafe INTERNAL_RESULT_LIST.ParmsIndex* m_pptrParms;

        #region IDisposable Members
        ~IndexContentCriteria()
        {
            removeWrapper();
        }

        /// <summary>
        /// Frees each native block this wrapper holds, once.
        /// </summary>
        unsafe void removeWrapper()
        {
            std.NativeModule.Release( ref m_pptrParms );
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose( bool disposing )
        {
            removeWrapper();
        }

        public void Dispose()
        {
            Dispose( true );
            System.GC.SuppressFinalize( this );
            System.GC.KeepAlive( this );
        }
        #endregion
    }
    #endregion

    #region ScriptingCriteria

    public partial class ScriptingCriteria : IDisposable
    {
        /// <summary>
        /// Pointer to the native scripting criteria, released from both the finalizer and Dispose.
        /// </summary>
        unsafe INTERNAL_FIND_MISC.ScriptingCriteria* m_pptrScript;

        #region IDisposable Members
        ~ScriptingCriteria()
        {
            removeWrapper();
        }

        /// <summary>
        /// Frees each native block this wrapper holds, once.
        /// </summary>
        unsafe void removeWrapper()
        {
            std.NativeModule.Release( ref m_pptrScript );
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose( bool disposing )
        {
            removeWrapper();
        }

        /// <summary>
        /// Explicit disposal releases the scripting block and turns off finalization.
        /// </summary>
        public void Dispose()
        {
            Dispose( true );
            System.GC.SuppressFinalize( this );
            System.GC.KeepAlive( this );
        }
        #endregion
    }
    #endregion

    #region SearchConfiguration

    public partial class SearchConfiguration: IDisposable
    {
        /// <summary>
        /// Configuration source that ApplyChanges reads; internal, so other classes in this
        /// assembly can reach it.
        /// </summary>
        internal unsafe INTERNAL_FIND_CONFIG.SearchConfigData* m_pptrConfigData;
        /// <summary>
        /// Search parameters that ApplyChanges writes into; internal for the same reason.
        /// </summary>
        internal unsafe INTERNAL_RESULT_LIST.ParmsFind* m_pptrParms;
        /// <summary>
        /// Pointer to the native plug-in list; apart from being released, nothing shown here uses
        /// it.
        /// </summary>
        unsafe INTERNAL_FIND_SERVICE.ExtensionPlugInList* m_pptrInterpreterConfigList;

        /// <summary>
        /// Copies the configuration into the search parameters, which are all that a search reads.
        /// With nothing attached there is nothing to do.
        /// </summary>
        public unsafe void ApplyChanges()
        {
            // Both pointers must be set; if either is null the call does nothing and raises no
            // error.
            if ( m_pptrConfigData != null && m_pptrParms != null )
                INTERNAL_RESULT_LIST.ParmsFind.Assign( m_pptrParms, m_pptrConfigData );
        }

        #region IDisposable Members
        ~SearchConfiguration()
        {
            removeWrapper();
        }

        /// <summary>
        /// Frees each native block this wrapper holds, once.
        /// </summary>
        unsafe void removeWrapper()
        {
            // The three pointers are released one after another, each through its own Release
            // call.
            std.NativeModule.Release( ref m_pptrConfigData );
            std.NativeModule.Release( ref m_pptrParms );
            std.NativeModule.Release( ref m_pptrInterpreterConfigList );
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose( bool disposing )
        {
            removeWrapper();
        }

        public void Dispose()
        {
            Dispose( true );
            System.GC.SuppressFinalize( this );
            System.GC.KeepAlive( this );
        }
        #endregion
    }
    #endregion

    #region SearchCriteria

    public partial class SearchCriteria: IDisposable
    {
        /// <summary>
        /// Configuration whose ApplyChanges this criteria forwards to; null means ApplyChanges only
        /// keeps this object alive.
        /// </summary>
        internal SearchConfiguration m_configSearch;
        /// <summary>
        /// Native block that LookIn, FileName and ContainingText read and write, through its
        /// FindSettings state.
        /// </summary>
        internal unsafe INTERNAL_FIND_CONFIG.SearchConfigData* m_pptrConfig;
        internal unsafe INTERNAL_RESULT_LIST.ParmsFind* m_pptrParms;
        /// <summary>
        /// Search kind, fixed at construction.
        /// </summary>
        SearchType.Enum m_typeSearch;

        /// <summary>
        /// Internal, so criteria are made only inside this assembly. Both native pointers start
        /// null and must be attached before the properties are used.
        /// </summary>
        internal unsafe SearchCriteria( SearchType.Enum typeSearch )
        {
            m_typeSearch = typeSearch;
            m_pptrParms = null;
            m_pptrConfig = null;
        }

        /// <summary>
        /// The folder searched, with its sub-folders.
        /// </summary>
        public unsafe string LookIn
        {
            // The getter and setter both reach the FindSettings state of m_pptrConfig, so a value
            // set here is read straight back from the native block.
            get { return std.NativeModule.GetState<INTERNAL_FIND_CONFIG.FindSettings>( m_pptrConfig ).LookIn; }
            set { std.NativeModule.GetState<INTERNAL_FIND_CONFIG.FindSettings>( m_pptrConfig ).LookIn = value; }
        }

        /// <summary>
        /// Wildcard of the file name (* and ?, case ignored); empty matches every name.
        /// </summary>
        public unsafe string FileName
        {
            get { return std.NativeModule.GetState<INTERNAL_FIND_CONFIG.FindSettings>( m_pptrConfig ).FileName; }
            set { std.NativeModule.GetState<INTERNAL_FIND_CONFIG.FindSettings>( m_pptrConfig ).FileName = value; }
        }

        /// <summary>
        /// Text that a file must contain, case ignored; empty matches any file.
        /// </summary>
        public unsafe string ContainingText
        {
            get { return std.NativeModule.GetState<INTERNAL_FIND_CONFIG.FindSettings>( m_pptrConfig ).ContainingText; }
            set { std.NativeModule.GetState<INTERNAL_FIND_CONFIG.FindSettings>( m_pptrConfig ).ContainingText = value; }
        }

        #region IDisposable Members

        /// <summary>
        /// Forwards to the attached configuration, which copies its data into its own parameters.
        /// </summary>
        public void ApplyChanges()
        {
            if ( m_configSearch != null )
                m_configSearch.ApplyChanges();
            // Keeps this criteria reachable, and with it the configuration held in m_configSearch,
            // until the forwarded call has returned.
            GC.KeepAlive( this );
        }

        ~SearchCriteria()
        {
            releaseInternals();
        }

        void removeWrapper()
        {
            releaseInternals();
        }

        /// <summary>
        /// Frees this criteria's own native blocks, once. The configuration frees its own.
        /// </summary>
        unsafe void releaseInternals()
        {
            std.NativeModule.Release( ref m_pptrConfig );
            std.NativeModule.Release( ref m_pptrParms );
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose( bool disposing )
        {
            // Both branches reach releaseInternals; the attached SearchConfiguration is left to
            // its own Dispose or finalizer.
            if ( disposing )
            {
                releaseInternals();
            }
            else
            {
                removeWrapper();
            }
        }

        public void Dispose()
        {
            Dispose( true );
            GC.SuppressFinalize( this );
            GC.KeepAlive( this );
        }
        #endregion
    }
    #endregion

    #region ExportCriteria

    public partial class ExportCriteria: IDisposable
    {
        unsafe INTERNAL_FIND_CONFIG.ExportCriteria* m_pptrExport;

        /// <summary>
        /// The pointer starts null, so a new ExportCriteria holds no native block until one is
        /// assigned.
        /// </summary>
        public unsafe ExportCriteria()
        {
            m_pptrExport = null;
        }

        #region IDisposable Members
        ~ExportCriteria()
        {
            removeWrapper();
        }

        /// <summary>
        /// Frees each native block this wrapper holds, once.
        /// </summary>
        unsafe void removeWrapper()
        {
            std.NativeModule.Release( ref m_pptrExport );
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose( bool disposing )
        {
            removeWrapper();
        }

        public void Dispose()
        {
            Dispose( true );
            System.GC.SuppressFinalize( this );
            System.GC.KeepAlive( this );
        }
        #endregion
    }
    #endregion

    #region SearchResultItem
    public partial class SearchResultItem: IDisposable
    {
        /// <summary>
        /// Native result item; its state is read as a string and used as a file path by loadText.
        /// </summary>
        unsafe INTERNAL_RESULT_LIST.ResultItem* m_pptrItem;
        /// <summary>
        /// Released together with the item; not set by either constructor.
        /// </summary>
        unsafe INTERNAL_RESULT_LIST.ResultDoc* m_pptrFileListDoc;
        /// <summary>
        /// Cached file text. null means not loaded yet, which is the test loadText uses.
        /// </summary>
        private string m_strText;
        /// <summary>
        /// Line count set alongside m_strText; it is added to only on the first successful load.
        /// </summary>
        private int m_nLineCount;

        /// <summary>
        /// A default item has no native block, so Text returns "" and LineCount returns 0.
        /// </summary>
        public unsafe SearchResultItem()
        {
            m_pptrItem = null;
            m_pptrFileListDoc = null;
        }

        /// <summary>
        /// Wraps its own block of a native result item.
        /// </summary>
        internal unsafe SearchResultItem( INTERNAL_RESULT_LIST.ResultItem* pItem )
        {
            m_pptrItem = pItem;
        }

        /// <summary>
        /// Reads the found file once: its text and its number of lines as File.ReadAllLines counts
        /// them. An item without a native item has "" and 0.
        /// </summary>
        unsafe void loadText()
        {
            // Once the text is loaded, later calls return at once, so the file is read at most
            // once per item.
            if ( m_strText != null )
                return;
            // If ReadAllText throws, m_strText stays null and the count stays 0, so the next Text
            // or LineCount access tries the read again.
            m_strText = m_pptrItem == null ? "" : System.IO.File.ReadAllText( std.NativeModule.GetState<string>( m_pptrItem ) );
            // Counts lines with ReadLine: "a\nb\n" gives "a" and "b", then null, so 2; "a\nb" also
            // gives 2; and "" gives 0.
            System.IO.StringReader reader = new System.IO.StringReader( m_strText );
            while ( reader.ReadLine() != null )
                m_nLineCount++;
        }

        #region IDisposable Members

        ~SearchResultItem()
        {
            removeWrapper();
        }

        /// <summary>
        /// Frees each native block this wrapper holds, once.
        /// </summary>
        unsafe void removeWrapper()
        {
            std.NativeModule.Release( ref m_pptrItem );
            std.NativeModule.Release( ref m_pptrFileListDoc );
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose( bool disposing )
        {
            removeWrapper();
        }

        public void Dispose()
        {
            Dispose( true );
            System.GC.SuppressFinalize( this );
            System.GC.KeepAlive( this );
        }
        #endregion

        /// <summary>
        /// The first access reads the whole file; later accesses return the cached string.
        /// </summary>
        public string Text
        {
            get
            {
                loadText();
                return m_strText;
            }
        }
        /// <summary>
        /// Triggers the same single load as Text, so reading either property first fills both.
        /// </summary>
        public int LineCount
        {
            get
            {
                loadText();
                return m_nLineCount;
            }
        }
    }
    #endregion

    #region SearchResultItemCollection

    /// <summary>
    /// Shared enumerator for the collections here. The ICollection constraint lets it call Count
    /// and getObject on the list.
    /// </summary>
    internal class CollectionEnum<ListType> : System.Collections.IEnumerator, IDisposable
        where ListType : ICollection
    {
        /// <summary>
        /// Position before the first item is -1; MoveNext moves it forward before testing it.
        /// </summary>
        int m_nCurrentPos;
        ListType  m_list;

        #region IEnumerator Members

        public CollectionEnum( ListType list )
        {
            // Starting at -1 means Current throws until MoveNext has been called once.
            m_nCurrentPos = -1;
            m_list = list;
        }

        ~CollectionEnum()
        {
            Dispose( false );
        }

        /// <summary>
        /// Count is read on every call, so items added or removed during enumeration change where
        /// it stops. With Count 2, the calls give 0 true, 1 true and 2 false.
        /// </summary>
        public virtual bool MoveNext()
        {
            m_nCurrentPos++;
            return ( m_nCurrentPos < m_list.Count );
        }

        public virtual object Current
        {
            get
            {
                // Before the first MoveNext, or after Reset, the position is -1 and reading
                // Current throws.
                if ( m_nCurrentPos < 0 )
                {
                    throw new InvalidOperationException();
                }
                if ( m_nCurrentPos >= m_list.Count )
                {
                    throw new InvalidOperationException();
                }
                // Asks the collection for the item at the position, so SearchResultItemCollection
                // returns its cached wrapper, while the other collections build a new one.
                object retObject = m_list.getObject( m_nCurrentPos );
                GC.KeepAlive( this );
                return retObject;
            }
        }

        /// <summary>
        /// Returns to the state right after construction; the next MoveNext yields item 0 again.
        /// </summary>
        public virtual void Reset()
        {
            m_nCurrentPos = -1;
        }

        protected virtual void Dispose( bool disposing )
        {
            //  nothing to dispose in this iterator
        }

        /// <summary>
        /// Nothing is released; SuppressFinalize only spares the empty finalizer a run.
        /// </summary>
        public void Dispose()
        {
            Dispose( true );
            GC.SuppressFinalize( this );
        }

        #endregion
    }

    public partial class SearchResultItemCollection: System.Collections.IEnumerable,
        ICollection, IDisposable
    {
        /// <summary>
        /// Native result document, made on demand by getList. While it is null, Count is 0.
        /// </summary>
        unsafe INTERNAL_RESULT_LIST.ResultDoc* m_pptrFileListDoc;
        /// <summary>
        /// Configuration block released with the collection; nothing else shown reads it.
        /// </summary>
        unsafe INTERNAL_FIND_CONFIG.SearchConfigData* m_pptrConfigData;

        /// <summary>
        /// Wrappers made by the indexer, keyed by position, so the same index returns the same
        /// object until Clear.
        /// </summary>
        Dictionary<int, SearchResultItem> m_listCLRResult = new Dictionary<int, SearchResultItem>();

        /// <summary>
        /// Number of found items; 0 when there is no native list yet.
        /// </summary>
        public unsafe int Count
        {
            get { return std.NativeModule.ListCount( m_pptrFileListDoc ); }
        }

        /// <summary>
        /// The item at nIndex, made once and kept; outside 0..Count-1 throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        public unsafe SearchResultItem this[ int nIndex ]
        {
            // First this[3] builds a wrapper and stores it under key 3; a second this[3] returns
            // that object. If ListItem throws, nothing is cached.
            get
            {
                SearchResultItem item;
                if ( !m_listCLRResult.TryGetValue( nIndex, out item ) )
                {
                    item = new SearchResultItem( std.NativeModule.ListItem<INTERNAL_RESULT_LIST.ResultItem>( m_pptrFileListDoc, nIndex ) );
                    m_listCLRResult[ nIndex ] = item;
                }
                return item;
            }
        }

        /// <summary>
        /// Creates the native result document on first call and returns it as its IResultList.
        /// </summary>
        unsafe INTERNAL_RESULT_LIST.IResultList* getList()
        {
            // The document and its backing List<string> are made only once; later calls return the
            // same pointer.
            if ( m_pptrFileListDoc == null )
                m_pptrFileListDoc = std.NativeModule.Create<INTERNAL_RESULT_LIST.ResultDoc>( new List<string>() );
            return (INTERNAL_RESULT_LIST.IResultList*)m_pptrFileListDoc;
        }

        /// <summary>
        /// Disposes the kept item wrappers and empties them and the native list.
        /// </summary>
        unsafe void clearList()
        {
            // Cached wrappers are disposed first and the map is emptied afterwards, so the indexer
            // never hands out a disposed wrapper after Clear.
            foreach ( SearchResultItem item in m_listCLRResult.Values )
                item.Dispose();
            m_listCLRResult.Clear();
            // Clears the List<string> state behind the document, which empties the native list
            // without releasing the document itself.
            if ( m_pptrFileListDoc != null )
                std.NativeModule.GetState<List<string>>( m_pptrFileListDoc ).Clear();
        }

        /// <summary>
        /// Each call returns a fresh enumerator that reads through getObject, and so through the
        /// cache.
        /// </summary>
        public virtual System.Collections.IEnumerator GetEnumerator()
        {
            return new CollectionEnum<SearchResultItemCollection>( this );
        }

        /// <summary>
        /// Called by CollectionEnum.Current; it shares the indexer's caching and range behaviour.
        /// </summary>
        public virtual object getObject( int nIndex )
        {
            return this[ nIndex ];
        }

        public void Clear()
        {
            clearList();
        }

        /// <summary>
        /// Makes the document on first use, so calling this before any search fills in an empty
        /// list.
        /// </summary>
        public unsafe INTERNAL_RESULT_LIST.IResultList* _getInternalResultList()
        {
            return getList();
        }

        #region IDisposable Members

        ~SearchResultItemCollection()
        {
            removeWrapper();
        }

        /// <summary>
        /// Frees each native block this wrapper holds, once.
        /// </summary>
        unsafe void removeWrapper()
        {
            std.NativeModule.Release( ref m_pptrFileListDoc );
            std.NativeModule.Release( ref m_pptrConfigData );
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose( bool disposing )
        {
            // Only an explicit dispose disposes the cached wrappers; without it, those managed
            // objects are left to their own finalizers.
            if ( disposing )
            {
                clearList();
            }
            // Runs for both values of disposing, after the cached wrappers have been handled.
            removeWrapper();
        }

        public void Dispose()
        {
            Dispose( true );
            System.GC.SuppressFinalize( this );
            System.GC.KeepAlive( this );
        }
        #endregion
    }
    #endregion

    #region TextLine

    public partial class TextLineCollection : System.Collections.IEnumerable,
        ICollection, IDisposable
    {
        /// <summary>
        /// Native list of text lines; with no list, Count is 0.
        /// </summary>
        unsafe INTERNAL_FIND_ENGINE.TextItemList* m_pptrList;
        int m_nCurrentPos;


        /// <summary>
        /// The list starts null, so a new collection is empty until a list is attached.
        /// </summary>
        public unsafe TextLineCollection()
        {
            m_nCurrentPos = -1;
            m_pptrList = null;
        }

        /// <summary>
        /// Number of lines in the native list; 0 when there is none.
        /// </summary>
        public unsafe int Count
        {
            get { return std.NativeModule.ListCount( m_pptrList ); }
        }

        /// <summary>
        /// The line at nIndex; outside 0..Count-1 throws ArgumentOutOfRangeException.
        /// </summary>
        public unsafe TextLine this[ int nIndex ]
        {
            // Builds a new TextLine on every access, so two reads of the same index give two
            // distinct wrappers.
            get { return new TextLine( std.NativeModule.ListItem<std.NativeTextLine>( m_pptrList, nIndex ) ); }
        }

        /// <summary>
        /// The enumerator reads through getObject, so each step also builds a new TextLine.
        /// </summary>
        public virtual System.Collections.IEnumerator GetEnumerator()
        {
            return new CollectionEnum<TextLineCollection>( this );
        }

        public virtual object getObject( int nIndex )
        {
            return this[ nIndex ];
        }

        #region IDisposable Members

        ~TextLineCollection()
        {
            removeWrapper();
        }

        /// <summary>
        /// Frees each native block this wrapper holds, once.
        /// </summary>
        unsafe void removeWrapper()
        {
            std.NativeModule.Release( ref m_pptrList );
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose( bool disposing )
        {
            removeWrapper();
        }

        public void Dispose()
        {
            Dispose( true );
            System.GC.SuppressFinalize( this );
            System.GC.KeepAlive( this );
        }
        #endregion
    }
    #endregion

    #region DocumentConfiguration

    public partial class DocumentConfiguration: IDisposable
    {
        /// <summary>
        /// Pointer to the native configuration data, owned by this document configuration.
        /// </summary>
        unsafe INTERNAL_FIND_CONFIG.SearchConfigData* m_pptrConfigData;

        #region IDisposable Members
        ~DocumentConfiguration()
        {
            removeWrapper();
        }

        /// <summary>
        /// Frees each native block this wrapper holds, once.
        /// </summary>
        unsafe void removeWrapper()
        {
            std.NativeModule.Release( ref m_pptrConfigData );
        }

        /// <summary>
        /// The release is the same for explicit disposal and for any other caller.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose( bool disposing )
        {
            removeWrapper();
        }

        public void Dispose()
        {
            Dispose( true );
            System.GC.SuppressFinalize( this );
            System.GC.KeepAlive( this );
        }
        #endregion
    }
    #endregion

    #region EmailConfiguration

    public partial class EmailConfiguration: IDisposable
    {
        /// <summary>
        /// Pointer to the native configuration data, owned by this e-mail configuration.
        /// </summary>
        unsafe INTERNAL_FIND_CONFIG.SearchConfigData* m_pptrConfigData;

        #region IDisposable Members
        ~EmailConfiguration()
        {
            removeWrapper();
        }

        /// <summary>
        /// Frees each native block this wrapper holds, once.
        /// </summary>
        unsafe void removeWrapper()
        {
            std.NativeModule.Release( ref m_pptrConfigData );
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose( bool disposing )
        {
            removeWrapper();
        }

        /// <summary>
        /// Releases the configuration data now and stops the finalizer from running later.
        /// </summary>
        public void Dispose()
        {
            Dispose( true );
            System.GC.SuppressFinalize( this );
            System.GC.KeepAlive( this );
        }
        #endregion
    }
    #endregion

    #region ExtensionPlugIn

    public partial class ExtensionPlugIn: IDisposable
    {
        /// <summary>
        /// Native interpreter given in by the constructor, which this wrapper releases.
        /// </summary>
        unsafe INTERNAL_FIND_SERVICE.IInterpreter2* m_pptrInterpreter;

        /// <summary>
        /// Wraps its own block of a native interpreter.
        /// </summary>
        internal unsafe ExtensionPlugIn( INTERNAL_FIND_SERVICE.IInterpreter2* pInterpreter )
        {
            m_pptrInterpreter = pInterpreter;
        }

        #region IDisposable Members
        /// <summary>
        /// Releases the interpreter pointer when an undisposed plug-in is collected.
        /// </summary>
        ~ExtensionPlugIn()
        {
            removeWrapper();
        }

        /// <summary>
        /// Frees each native block this wrapper holds, once.
        /// </summary>
        unsafe void removeWrapper()
        {
            std.NativeModule.Release( ref m_pptrInterpreter );
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose( bool disposing )
        {
            removeWrapper();
        }

        public void Dispose()
        {
            Dispose( true );
            System.GC.SuppressFinalize( this );
            System.GC.KeepAlive( this );
        }
        #endregion
    }
    #endregion

    #region ExtensionPlugInCollection

    public partial class ExtensionPlugInCollection : System.Collections.IEnumerable, ICollection, IDisposable
    {
        int m_nCurrentPos;
        /// <summary>
        /// Native plug-in list that Count and the indexer read.
        /// </summary>
        unsafe INTERNAL_FIND_SERVICE.ExtensionPlugInList* m_pptrList;

        /// <summary>
        /// Number of plug-ins in the native list; 0 when there is none.
        /// </summary>
        public unsafe int Count
        {
            get { return std.NativeModule.ListCount( m_pptrList ); }
        }

        /// <summary>
        /// The plug-in at nIndex; outside 0..Count-1 throws ArgumentOutOfRangeException.
        /// </summary>
        public unsafe ExtensionPlugIn this[ int nIndex ]
        {
            // Makes a new ExtensionPlugIn over the list entry on each access; nothing is cached.
            get { return new ExtensionPlugIn( std.NativeModule.ListItem<INTERNAL_FIND_SERVICE.IInterpreter2>( m_pptrList, nIndex ) ); }
        }

        public virtual System.Collections.IEnumerator GetEnumerator()
        {
            return new CollectionEnum<ExtensionPlugInCollection>( this );
        }

        public virtual object getObject( int nIndex )
        {
            return this[ nIndex ];
        }

        #region IDisposable Members

        ~ExtensionPlugInCollection()
        {
            removeWrapper();
        }

        /// <summary>
        /// Frees each native block this wrapper holds, once.
        /// </summary>
        unsafe void removeWrapper()
        {
            std.NativeModule.Release( ref m_pptrList );
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose( bool disposing )
        {
            removeWrapper();
        }

        public void Dispose()
        {
            Dispose( true );
            System.GC.SuppressFinalize( this );
            System.GC.KeepAlive( this );
        }
        #endregion
    }
    #endregion

    #region IndexManager
    public partial class IndexManager: IDisposable
    {
        /// <summary>
        /// Native manager pointer; the constructor leaves it null, and CreateNewIndex does not use
        /// it.
        /// </summary>
        unsafe INTERNAL_CRAWL_INDEX.IndexManager* m_pptrMgr;

        /// <summary>
        /// A new manager holds no native block, so releasing it has nothing to free.
        /// </summary>
        public unsafe IndexManager()
        {
            m_pptrMgr = null;
        }

        #region IDisposable Members

        ~IndexManager()
        {
            removeWrapper();
        }

        /// <summary>
        /// Frees each native block this wrapper holds, once.
        /// </summary>
        unsafe void removeWrapper()
        {
            std.NativeModule.Release( ref m_pptrMgr );
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose( bool disposing )
        {
            removeWrapper();
        }

        public void Dispose()
        {
            Dispose( true );
            System.GC.SuppressFinalize( this );
            System.GC.KeepAlive( this );
        }
        #endregion

        /// <summary>
        /// Same as the two-argument form with an empty folder string.
        /// </summary>
        public Index CreateNewIndex( string strName )
        {
            return CreateNewIndex( strName, "" );
        }

        /// <summary>
        /// A new index over a new native index that records the name and the folder, searched with
        /// its sub-folders. Nothing is indexed yet.
        /// </summary>
        public unsafe Index CreateNewIndex( string strName, string strFolder )
        {
            // The native index is created from an IndexData holding both strings, and the returned
            // wrapper takes that block as its own.
            return new Index( std.NativeModule.Create<INTERNAL_CRAWL_INDEX.Index>( new INTERNAL_CRAWL_INDEX.IndexData( strName, strFolder ) ) );
        }
    }
    #endregion

    #region Index

    public partial class Index : IDisposable
    {
        /// <summary>
        /// Internal, so IndexEngine.updateIndex can hand this pointer to the native Update.
        /// </summary>
        internal unsafe INTERNAL_CRAWL_INDEX.Index* m_pptrIndex;

        /// <summary>
        /// Wraps its own block of a native index.
        /// </summary>
        internal unsafe Index( INTERNAL_CRAWL_INDEX.Index* pIndex )
        {
            m_pptrIndex = pIndex;
        }

        #region IDisposable Members

        /// <summary>
        /// Releases the index when an undisposed wrapper is collected; updateIndex keeps the
        /// wrapper reachable while the native update runs.
        /// </summary>
        ~Index()
        {
            removeWrapper();
        }

        /// <summary>
        /// Frees each native block this wrapper holds, once.
        /// </summary>
        unsafe void removeWrapper()
        {
            std.NativeModule.Release( ref m_pptrIndex );
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose( bool disposing )
        {
            removeWrapper();
        }

        public void Dispose()
        {
            Dispose( true );
            System.GC.SuppressFinalize( this );
            System.GC.KeepAlive( this );
        }
        #endregion
    }
    #endregion

    #region IndexCollection

    public partial class IndexCollection : System.Collections.IEnumerable, ICollection, IDisposable
    {
        unsafe INTERNAL_CRAWL_INDEX.IndexList* m_pptrList;

        /// <summary>
        /// Number of indexes in the native list; 0 when there is none.
        /// </summary>
        public unsafe int Count
        {
            get { return std.NativeModule.ListCount( m_pptrList ); }
        }

        /// <summary>
        /// The index at nIndex; outside 0..Count-1 throws ArgumentOutOfRangeException.
        /// </summary>
        public unsafe Index this[ int nIndex ]
        {
            // Builds a new Index wrapper on each access, each over the list entry at that
            // position.
            get { return new Index( std.NativeModule.ListItem<INTERNAL_CRAWL_INDEX.Index>( m_pptrList, nIndex ) ); }
        }

        public virtual System.Collections.IEnumerator GetEnumerator()
        {
            return new CollectionEnum<IndexCollection>( this );
        }

        /// <summary>
        /// Used by CollectionEnum; every enumeration step gets a new Index through the indexer.
        /// </summary>
        public virtual object getObject( int nPosition )
        {
            return this[ nPosition ];
        }

        #region IDisposable Members

        ~IndexCollection()
        {
            removeWrapper();
        }

        /// <summary>
        /// Frees each native block this wrapper holds, once.
        /// </summary>
        unsafe void removeWrapper()
        {
            std.NativeModule.Release( ref m_pptrList );
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose( bool disposing )
        {
            removeWrapper();
        }

        public void Dispose()
        {
            Dispose( true );
            System.GC.SuppressFinalize( this );
            System.GC.KeepAlive( this );
        }
        #endregion
    }
    #endregion

    #region MachineEnvironment

    public partial class MachineEnvironment: IDisposable
    {
        /// <summary>
        /// Pointer to the native folder node, owned by this wrapper.
        /// </summary>
        unsafe INTERNAL_FIND_MISC.FolderNode* m_pptrFolder;

        #region IDisposable Members

        ~MachineEnvironment()
        {
            removeWrapper();
        }

        /// <summary>
        /// Frees each native block this wrapper holds, once.
        /// </summary>
        unsafe void removeWrapper()
        {
            std.NativeModule.Release( ref m_pptrFolder );
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose( bool disposing )
        {
            removeWrapper();
        }

        /// <summary>
        /// Releases the folder node and turns off finalization, keeping the object alive until the
        /// release has finished.
        /// </summary>
        public void Dispose()
        {
            Dispose( true );
            System.GC.SuppressFinalize( this );
            System.GC.KeepAlive( this );
        }
        #endregion
    }
    #endregion
}
