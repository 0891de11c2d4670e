using System;
using System.Collections;

namespace Welberix.Search.Core {
    public partial class TextMatchCollection : ICollection, IEnumerable, IDisposable {
    private unsafe TextLineHitPtrList* m_plstHits;
    private int m_nCurrentPos;
    private void Dispose_Delayed() {
      ReleaseNative();
    }
    /// <summary>
    /// Each call returns a new enumerator over this collection.
    /// </summary>
    public virtual IEnumerator GetEnumerator() {
      return new Welberix.Search.Core.CollectionEnum<TextMatchCollection>(this);
    }
    /// <summary>
    /// Index-based access that delegates to the indexer, so its range rules apply here.
    /// </summary>
    public virtual object getObject( int nIndex ) {
      return this[nIndex];
    }
    /// <summary>
    ///  Releases the internal unmanaged memory.
    /// </summary>
    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose(bool fDispose) { 
      // Both branches end in ReleaseNative, releasing the native hit list.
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
      System.GC.SuppressFinalize(this);  
      System.GC.KeepAlive(this);
    }
  }
}
