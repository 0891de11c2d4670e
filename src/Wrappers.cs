using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;


namespace Welberix.Search.Core
{
    #region Event argument types
    public class ProgressArgs: EventArgs
    {
        public long SearchedCount;
        public long SearchedSize;
        public long TotalCount;
        public long TotalSize;
        public string CurrentLocation;

        /// <summary>
        /// nCurrentCount and nCurrentSize are stored as SearchedCount and SearchedSize. The fields
        /// are public and writable, so each handler sees any changes made by earlier handlers.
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

    public class IndexProgressArgs : EventArgs
    {
        public IndexProgressState IndexState;
        /// <summary>
        /// The constructor never sets FileState, so it keeps the enum's default value unless a
        /// caller assigns it.
        /// </summary>
        public IndexFileState FileState;
        public string Progress;
        public long IndexedCount;
        public long IndexedSize;
        public long TotalCount;
        public long TotalSize;

        /// <summary>
        /// The parameter order differs from the field order: the state comes first, then the four
        /// counts, and the progress text last.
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
        unsafe INTERNAL_CRAWL_INDEX.IndexEngine* m_pptrImpl;

        public void Update( Index idx, bool bRecreate, bool bRunOnNewThread )
        {
            updateIndex( idx, bRecreate, bRunOnNewThread );
        }

        internal void FireEvent( CallbackEvent.Enum nEventType, IndexProgressArgs strProgress )
        {
            // Finish raises OnFinished with EventArgs.Empty and ignores strProgress. Only Progress
            // passes the arguments on. Any other event type raises nothing.
            if ( nEventType == CallbackEvent.Enum.ETypeFinish )
            {
                EventArgs args = EventArgs.Empty;
                if ( OnFinished != null )
                    OnFinished( this, args );
            }
            else if ( nEventType == CallbackEvent.Enum.ETypeProgress )
            {
                if ( OnProgress != null )
                    OnProgress( this, strProgress );
            }
        }

        #region Events

        public event IndexProgressEventHandler OnProgress;
        public event EventHandler OnFinished;

        #endregion

        #region IDisposable Members
        ~IndexEngine()
        {
            // This runs only when Dispose was never called, because Dispose suppresses the
            // finalizer.
            removeWrapper();
        }

        /// <summary>
        /// This attribute lets handlers in this method receive corrupted-state exceptions such as
        /// access violations. Without it, .NET Framework 4 does not deliver them to managed catch
        /// blocks. Every Dispose(bool) in this file carries the same attribute.
        /// </summary>
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose( bool disposing )
        {
            // The explicit path and the finalizer path both call removeWrapper, whatever the value
            // of disposing. It also runs on the finalizer thread, in no set order with other
            // finalizers, so it must not depend on other managed wrappers still being alive.
            removeWrapper();
        }

        public void Dispose()
        {
            // Dispose(true) runs removeWrapper. SuppressFinalize then stops the finalizer from
            // calling it again. KeepAlive holds the wrapper reachable until the whole call has
            // returned, so the finalizer cannot start while the release is still running. Every
            // Dispose() in this file follows these same three steps.
            Dispose( true );
            System.GC.SuppressFinalize( this );
            System.GC.KeepAlive( this );
        }
        #endregion
    }
    #endregion

    #region FileFoundArgs

    public class FileFoundArgs : EventArgs
    {
        public SearchResultItemCollection FoundItems;

        public FileFoundArgs(SearchResultItemCollection listFound)
        {
            this.FoundItems = listFound;
        }
    }
    #endregion

    #region DateOffset

    public partial class DateOffset: IDisposable
    {
        unsafe INTERNAL_FIND_MISC.DateOffset* m_pptrOffset;

        #region IDisposable Members
        ~DateOffset()
        {
            removeWrapper();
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

    #region DateRange

    public partial class DateRange: IDisposable
    {
        unsafe INTERNAL_FIND_MISC.DateRange* m_pptrRange;

        #region IDisposable Members
        ~DateRange()
        {
            removeWrapper();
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

    #region DateTimeValue

    public partial class DateTimeValue : IDisposable
    {
        unsafe INTERNAL_FIND_MISC.DateTimeValue* m_pptrDateTime;

        #region IDisposable Members
        ~DateTimeValue()
        {
            removeWrapper();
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

    #region FileAttributes

    public partial class FileAttributes: IDisposable
    {
        unsafe INTERNAL_FIND_MISC.FileAttributeList* m_pptrAttr;

        #region IDisposable Members
        ~FileAttributes()
        {
            removeWrapper();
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

    #region SizeRange

    public partial class SizeRange: IDisposable
    {
        unsafe INTERNAL_FIND_MISC.SizeRange* m_pptrSize;

        #region IDisposable Members
        ~SizeRange()
        {
            removeWrapper();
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

    #region TimeOffset

    public partial class TimeOffset: IDisposable
    {
        /// <summary>
        /// TimeOffset wraps the same native DateOffset type as DateOffset does.
        /// </summary>
        unsafe INTERNAL_FIND_MISC.DateOffset* m_pptrOffset;

        #region IDisposable Members
        ~TimeOffset()
        {
            removeWrapper();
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
        unsafe INTERNAL_FIND_MISC.TimeValue* m_pptrTime;

        #region IDisposable Members
        ~TimeValue()
        {
            removeWrapper();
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

    #region DateValue

    public partial class DateValue : IDisposable
    {
        unsafe INTERNAL_FIND_MISC.DateValue* m_pptrDate;

        #region IDisposable Members
        ~DateValue()
        {
            removeWrapper();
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

    #region SizeValue

    public partial class SizeValue : IDisposable
    {
        unsafe INTERNAL_FIND_MISC.SizeValue* m_pptrValue;

        #region IDisposable Members
        ~SizeValue()
        {
            removeWrapper();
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

    #region IndexContentCriteria

    public partial class IndexContentCriteria : IDisposable
    {
        unsafe INTERNAL_RESULT_LIST.ParmsIndex* m_pptrParms;

        #region IDisposable Members
        ~IndexContentCriteria()
        {
            removeWrapper();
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
        unsafe INTERNAL_FIND_MISC.ScriptingCriteria* m_pptrScript;

        #region IDisposable Members
        ~ScriptingCriteria()
        {
            removeWrapper();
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

    #region SearchConfiguration

    public partial class SearchConfiguration: IDisposable
    {
        unsafe INTERNAL_FIND_CONFIG.SearchConfigData* m_pptrConfigData;
        unsafe INTERNAL_RESULT_LIST.ParmsFind* m_pptrParms;
        unsafe INTERNAL_FIND_SERVICE.ExtensionPlugInList* m_pptrInterpreterConfigList;

        #region IDisposable Members
        ~SearchConfiguration()
        {
            removeWrapper();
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
        internal SearchConfiguration m_configSearch;
        unsafe INTERNAL_FIND_CONFIG.SearchConfigData* m_pptrConfig;
        unsafe INTERNAL_RESULT_LIST.ParmsFind* m_pptrParms;
        SearchType.Enum m_typeSearch;

        /// <summary>
        /// Only code in this assembly can create criteria. Both native pointers start null and must
        /// be attached before use.
        /// </summary>
        internal unsafe SearchCriteria( SearchType.Enum typeSearch )
        {
            m_typeSearch = typeSearch;
            m_pptrParms = null;
            m_pptrConfig = null;
        }

        #region IDisposable Members

        public void ApplyChanges()
        {
            // With no configuration attached there is nothing to apply, and the call does nothing.
            if ( m_configSearch != null )
                m_configSearch.ApplyChanges();
            // Keeps this criteria from being finalized before ApplyChanges returns, so its native
            // parameters are not released in the middle of the call.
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

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose( bool disposing )
        {
            // removeWrapper only forwards to releaseInternals, so both branches and the finalizer
            // end in the same release.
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

        public unsafe ExportCriteria()
        {
            m_pptrExport = null;
        }

        #region IDisposable Members
        ~ExportCriteria()
        {
            removeWrapper();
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
        unsafe INTERNAL_RESULT_LIST.ResultItem* m_pptrItem;
        unsafe INTERNAL_RESULT_LIST.ResultDoc* m_pptrFileListDoc;
        private string m_strText;
        private int m_nLineCount;

        public unsafe SearchResultItem()
        {
            m_pptrItem = null;
            m_pptrFileListDoc = null;
        }

        #region IDisposable Members

        ~SearchResultItem()
        {
            removeWrapper();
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

        public string Text
        {
            get
            {
                // Text and LineCount both call loadText before returning their field, so neither
                // field is returned without that call first.
                loadText();
                return m_strText;
            }
        }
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
    /// Index-based enumerator shared by the collections in this file. ICollection here supplies
    /// Count and getObject. Each enumerator keeps its own position, so several enumerations can run
    /// over one collection at the same time.
    /// </summary>
    internal class CollectionEnum<ListType> : System.Collections.IEnumerator, IDisposable
        where ListType : ICollection
    {
        int m_nCurrentPos;
        ListType  m_list;

        #region IEnumerator Members

        public CollectionEnum( ListType list )
        {
            m_nCurrentPos = -1;
            m_list = list;
        }

        /// <summary>
        /// The enumerator holds nothing to release, so the finalizer only completes the Dispose
        /// pattern. Dispose suppresses it.
        /// </summary>
        ~CollectionEnum()
        {
            Dispose( false );
        }

        /// <summary>
        /// Count is read again on every call and there is no version check, so items added or
        /// removed during enumeration are seen as they happen. Calls past the end keep advancing
        /// the position and keep returning false.
        /// </summary>
        public virtual bool MoveNext()
        {
            m_nCurrentPos++;
            int nSize = m_list.Count;
            return ( m_nCurrentPos < nSize );
        }

        public virtual object Current
        {
            get
            {
                // A position of -1 means MoveNext has not been called since construction or Reset.
                if ( m_nCurrentPos < 0 )
                {
                    throw new InvalidOperationException();
                }
                // Count is checked again because the list may have shrunk since the last MoveNext.
                // For example, position 3 on a list that now holds 3 items throws.
                int nSize = m_list.Count;
                int nIndex = m_nCurrentPos;
                if ( nIndex >= nSize )
                {
                    throw new InvalidOperationException();
                }
                object retObject = m_list.getObject( nIndex );
                // Keeps the enumerator, and through it the list, reachable until getObject has
                // returned.
                GC.KeepAlive( this );
                return retObject;
            }
        }

        public virtual void Reset()
        {
            m_nCurrentPos = -1;
        }

        protected virtual void Dispose( bool disposing )
        {
            //  nothing to dispose in this iterator
        }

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
        unsafe INTERNAL_RESULT_LIST.ResultDoc* m_pptrFileListDoc;
        unsafe INTERNAL_FIND_CONFIG.SearchConfigData* m_pptrConfigData;

        Dictionary<int, SearchResultItem> m_listCLRResult;

        public virtual System.Collections.IEnumerator GetEnumerator()
        {
            return new CollectionEnum<SearchResultItemCollection>( this );
        }

        /// <summary>
        /// CollectionEnum calls this only with 0 &lt;= nIndex &lt; Count.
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
        /// Hands out a raw native pointer. The caller must keep this collection reachable, for
        /// example with GC.KeepAlive, for as long as the pointer is used, or the finalizer may
        /// release the native list while it is still in use.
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

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose( bool disposing )
        {
            // The cached item wrappers are managed objects, so clearList runs only on an explicit
            // Dispose. On the finalizer path they may already have been finalized, so they are
            // left to their own finalizers.
            if ( disposing )
            {
                clearList();
            }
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
        unsafe INTERNAL_FIND_ENGINE.TextItemList* m_pptrList;
        int m_nCurrentPos;


        public unsafe TextLineCollection()
        {
            m_nCurrentPos = -1;
            m_pptrList = null;
        }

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
        unsafe INTERNAL_FIND_CONFIG.SearchConfigData* m_pptrConfigData;

        #region IDisposable Members
        ~DocumentConfiguration()
        {
            removeWrapper();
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

    #region EmailConfiguration

    public partial class EmailConfiguration: IDisposable
    {
        unsafe INTERNAL_FIND_CONFIG.SearchConfigData* m_pptrConfigData;

        #region IDisposable Members
        ~EmailConfiguration()
        {
            removeWrapper();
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

    #region ExtensionPlugIn

    public partial class ExtensionPlugIn: IDisposable
    {
        unsafe INTERNAL_FIND_SERVICE.IInterpreter2* m_pptrInterpreter;

        #region IDisposable Members
        ~ExtensionPlugIn()
        {
            removeWrapper();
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
        unsafe INTERNAL_FIND_SERVICE.ExtensionPlugInList* m_pptrList;

        public virtual System.Collections.IEnumerator GetEnumerator()
        {
            return new CollectionEnum<ExtensionPlugInCollection>( this );
        }

        public virtual object getObject( int nIndex )
        {
            object result = this[ nIndex ];
            return result;
        }

        #region IDisposable Members

        ~ExtensionPlugInCollection()
        {
            removeWrapper();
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
        unsafe INTERNAL_CRAWL_INDEX.IndexManager* m_pptrMgr;

        public unsafe IndexManager()
        {
            m_pptrMgr = null;
        }

        #region IDisposable Members

        ~IndexManager()
        {
            removeWrapper();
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

        public Index CreateNewIndex( string strName )
        {
            return CreateNewIndex( strName, "" );
        }
    }
    #endregion

    #region Index

    public partial class Index : IDisposable
    {
        unsafe INTERNAL_CRAWL_INDEX.Index* m_pptrIndex;

        #region IDisposable Members

        ~Index()
        {
            removeWrapper();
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

        public virtual System.Collections.IEnumerator GetEnumerator()
        {
            return new CollectionEnum<IndexCollection>( this );
        }

        public virtual object getObject( int nPosition )
        {
            object result = this[ nPosition ];
            return result;
        }

        #region IDisposable Members

        ~IndexCollection()
        {
            removeWrapper();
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
        unsafe INTERNAL_FIND_MISC.FolderNode* m_pptrFolder;

        #region IDisposable Members

        ~MachineEnvironment()
        {
            removeWrapper();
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
}
