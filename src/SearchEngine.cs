/*
 * Wraps a native search engine and turns its native callbacks into .NET events. The constructor
 * creates the native engine with a callback bound to FireEvent, which routes each event kind to
 * the matching handler list. Start clears the shared result collection, resets the found-count
 * cursor and passes the criteria's native parameters to the native search. Fire_OnFileFound uses
 * that cursor to hand subscribers only the results added since its previous call. Dispose or the
 * finalizer releases the native engine.
 */
using System;
using System.Collections.Generic;

namespace Welberix.Search.Core {
  public partial class SearchEngine : IDisposable {
    #region Fields
    System.EventHandler OnSearchStartedEvent = null;
    System.EventHandler OnSearchFinishedEvent = null;
    FileFoundEventHandler OnFileFoundEvent = null;
    ProgressEventHandler OnProgressEvent = null;
    /// <summary>
    /// Counts how many entries of the result list have already been reported through OnFileFound;
    /// Start resets it to 0.
    /// </summary>
    int m_nLastFoundCount = 0;
    /// <summary>
    /// Created lazily by SearchResultItems. Start clears and reuses this same instance, so the
    /// native search and Fire_OnFileFound both read one list.
    /// </summary>
    SearchResultItemCollection m_listResult = null;
    private unsafe std.NativeSearchEngine* m_pptrEngine;
    #endregion

    /// <summary>
    /// Creates the native engine and hands it the callback that raises this engine's events.
    /// </summary>
    public unsafe SearchEngine() {
      // FireEvent is bound to this instance, so native events reach this engine's handlers.
      m_pptrEngine = std.NativeModule.Create<std.NativeSearchEngine>( new SearchEngineCallback( FireEvent ) );
    }

    /// <summary>
    /// The finalizer goes through Dispose(false), which frees only the native engine and leaves
    /// managed fields alone.
    /// </summary>
    ~SearchEngine() {
      Dispose( false );
    }

    /// <summary>
    /// Frees the native engine block, once.
    /// </summary>
    private unsafe void ReleaseNative() {
      std.NativeModule.Release( ref m_pptrEngine );
    }

    /// <summary>
    /// Reached only from Dispose(true). After the reference is dropped, a later SearchResultItems
    /// access creates a fresh, empty collection.
    /// </summary>
    private void Dispose_Delayed() {
      ReleaseNative();
      if( m_listResult != null )
        m_listResult = null;    
    }

    #region Properties
    public SearchResultItemCollection SearchResultItems {
      get {
        if( m_listResult == null ) m_listResult = new SearchResultItemCollection();
        return m_listResult;
      }
    }
    #endregion

    #region Methods
    /// <summary>
    /// Returns new file-search criteria attached to a new configuration. Both hold blocks of one
    /// native configuration and one native set of search parameters.
    /// </summary>
    public unsafe SearchCriteria CreateSearchCriteria() {
      // Each default settings value feeds two Create calls. One pair goes into the criteria's own
      // SearchConfiguration and the other pair goes directly onto the criteria. Start uses only
      // criteria.m_pptrParms.
      INTERNAL_FIND_CONFIG.FindSettings data = new INTERNAL_FIND_CONFIG.FindSettings();
      INTERNAL_FIND_CONFIG.FindSettings parms = new INTERNAL_FIND_CONFIG.FindSettings();
      SearchCriteria criteria = new SearchCriteria( SearchType.Enum.FileSearch );
      criteria.m_configSearch = new SearchConfiguration();
      criteria.m_configSearch.m_pptrConfigData = std.NativeModule.Create<INTERNAL_FIND_CONFIG.SearchConfigData>( data );
      criteria.m_configSearch.m_pptrParms = std.NativeModule.Create<INTERNAL_RESULT_LIST.ParmsFind>( parms );
      criteria.m_pptrConfig = std.NativeModule.Create<INTERNAL_FIND_CONFIG.SearchConfigData>( data );
      criteria.m_pptrParms = std.NativeModule.Create<INTERNAL_RESULT_LIST.ParmsFind>( parms );
      return criteria;
    }

    /// <summary>
    /// Searches with the applied criteria before it returns. The last results are cleared first.
    /// </summary>
    public unsafe void Start( SearchCriteria criteria ) {
      // The list is cleared before the cursor is reset, so the first found-file range starts at 0
      // on an empty list.
      SearchResultItems.Clear();
      m_nLastFoundCount = 0;
      std.NativeSearchEngine.Search( m_pptrEngine, criteria.m_pptrParms, SearchResultItems._getInternalResultList() );
      // Only the criteria's native pointer is used in the call, so this keeps the criteria object
      // reachable until Search has returned.
      GC.KeepAlive( criteria );
    }
    #endregion
    
    #region Events
    /// <summary>
    /// This event is raised after the search has started.
    /// </summary>
    public event System.EventHandler OnSearchStarted {
      // Synchronized locks on the instance, so concurrent add and remove calls cannot overwrite
      // each other's Combine or Remove result.
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add {
        OnSearchStartedEvent = (System.EventHandler)System.Delegate.Combine( OnSearchStartedEvent, value );
        System.GC.KeepAlive( this );
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove {
        OnSearchStartedEvent = (System.EventHandler)System.Delegate.Remove( OnSearchStartedEvent, value );
        System.GC.KeepAlive( this );
      }
    }
    protected void raise_OnSearchStarted( object source, System.EventArgs e ) {
      if( OnSearchStartedEvent != null )
      { 
        OnSearchStartedEvent( source, e );
      }
    }

    /// <summary>
    /// This event is raised after the search has finished.
    /// </summary>
    public event System.EventHandler OnSearchFinished {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add {
        OnSearchFinishedEvent = (System.EventHandler)System.Delegate.Combine( OnSearchFinishedEvent, value );
        System.GC.KeepAlive( this );
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove {
        OnSearchFinishedEvent = (System.EventHandler)System.Delegate.Remove( OnSearchFinishedEvent, value );
        System.GC.KeepAlive( this );
      }
    }
    protected void raise_OnSearchFinished( object source, System.EventArgs e ) {
      if( OnSearchFinishedEvent != null )
      {
        OnSearchFinishedEvent( source, e );
      }
    }

    /// <summary>
    /// This event is raised when a file is detected.
    /// </summary>
    public event FileFoundEventHandler OnFileFound {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add {
        OnFileFoundEvent = (FileFoundEventHandler)System.Delegate.Combine( OnFileFoundEvent, value );
        System.GC.KeepAlive( this );
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove {
        OnFileFoundEvent = (FileFoundEventHandler)System.Delegate.Remove( OnFileFoundEvent, value );
        System.GC.KeepAlive( this );
      }
    }
    protected void raise_OnFileFound( object source, FileFoundArgs e ) {
      if( OnFileFoundEvent != null )
      {
        OnFileFoundEvent( source, e );
      }
    }
    
    /// <summary>
    /// This event is raised during the indexing process.
    /// </summary>
    public event ProgressEventHandler OnProgress {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      add {
        OnProgressEvent = (ProgressEventHandler) System.Delegate.Combine( OnProgressEvent, value );
        System.GC.KeepAlive( this );
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
      remove {
        OnProgressEvent = (ProgressEventHandler) System.Delegate.Remove( OnProgressEvent, value );
        System.GC.KeepAlive( this );
      }
    }
     protected void raise_OnProgress( object source, ProgressArgs e ) {
      if( OnProgressEvent != null )
      {
        OnProgressEvent( source, e );
      } 
    }
    
    /// <summary>
    /// Only the progress case uses args. Event kinds not listed are ignored.
    /// </summary>
    internal void FireEvent( CallbackEvent.Enum nEventType, ProgressArgs args ) {
      switch( nEventType )
      {
        case CallbackEvent.Enum.ID_SEARCH_START:
          Fire_OnSearchStart();
          break;
        case CallbackEvent.Enum.ID_SEARCH_FINISH:
          Fire_OnSearchFinish();
          break;
        case CallbackEvent.Enum.ID_SEARCH_FOUNDFILE:
          Fire_OnFileFound();
          break;
        case CallbackEvent.Enum.ID_SEARCH_PROGRESS: 
          // The field is copied to a local before the null test and the call, the same as in
          // Fire_OnProgress.
          ProgressEventHandler handler = OnProgressEvent;
          if( handler != null )
            handler( this, args );
          break;
      }
    }
    
    internal unsafe void Fire_OnFileFound() {
      // Local copy, as in Fire_OnSearchFinish. FoundItems holds the items found since the last
      // call.
      FileFoundEventHandler fEvt = OnFileFoundEvent;
      // Reads the whole native result list that Start passed to the search.
      List<string> listAll = std.NativeModule.GetState<List<string>>( SearchResultItems._getInternalResultList() );
      int nFirst = m_nLastFoundCount;
      // The cursor advances even when there are no subscribers, so items found while nobody is
      // listening are never reported later. For example, with a cursor of 3 and a list of 5,
      // GetRange(3, 2) hands over items 3 and 4, and the cursor becomes 5.
      m_nLastFoundCount = listAll.Count;
      if( fEvt != null )
      {
        // A separate collection gives subscribers only the new items, not the shared result list.
        SearchResultItemCollection listFound = new SearchResultItemCollection();
        std.NativeModule.GetState<List<string>>( listFound._getInternalResultList() ).AddRange( listAll.GetRange( nFirst, listAll.Count - nFirst ) );
        fEvt( this, new FileFoundArgs( listFound ) );
      }
    }

    internal void Fire_OnSearchFinish() {
      EventHandler fEvt = OnSearchFinishedEvent;
      if( fEvt != null )
      {
        fEvt( this, EventArgs.Empty );
      }
    }
    
    internal void Fire_OnSearchStart() {
      EventHandler fEvt = OnSearchStartedEvent;
      if( fEvt != null )
      {
        fEvt( this, EventArgs.Empty );
      }
    }
    
    internal void Fire_OnProgress( ProgressArgs args ) {
      ProgressEventHandler progressEvent = OnProgressEvent;
      if( progressEvent != null )
      {
        progressEvent( this, args );
      }
    }
    /// <summary>
    ///  Releases the internal unmanaged memory.
    /// </summary>
    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected unsafe virtual void Dispose(bool fDispose) { 
      // The true path also drops the managed result reference. The finalizer path frees only the
      // native pointer, since other managed objects may already have been finalized.
      if( fDispose ) {
        Dispose_Delayed();
      } else {
        ReleaseNative();
      }
    }

    /// <summary>
    ///  Releases the internal unmanaged memory or other native resources.
    /// </summary>
    public void Dispose() {
      Dispose(true);
      // Finalization is suppressed so the finalizer does not run Dispose(false) after a full
      // dispose.
      System.GC.SuppressFinalize(this);  
      System.GC.KeepAlive(this);
    }
    #endregion
  }
}
