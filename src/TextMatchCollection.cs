using System;
using System.Collections;

namespace Welberix.Search.Core {
    public partial class TextMatchCollection : ICollection, IEnumerable, IDisposable {
    private unsafe TextLineHitPtrList* m_plstHits;
    private int m_nCurrentPos;
    private void Dispose_Delayed() {
      ReleaseNative();
    }
    ~TextMatchCollection() {
      Dispose(false);
    }
    /// <summary>
    /// Frees the native hit list block, once.
    /// </summary>
    private unsafe void ReleaseNative() {
      std.NativeModule.Release(ref m_plstHits);
    }
    /// <summary>
    /// Number of hits in the native list; 0 when there is none.
    /// </summary>
    public unsafe int Count {
      get { return std.NativeModule.ListCount(m_plstHits); }
    }
    /// <summary>
    /// The hit at nIndex; outside 0..Count-1 throws ArgumentOutOfRangeException.
    /// </summary>
    public unsafe TextMatch this[int nIndex] {
      get { return new TextMatch(std.NativeModule.ListItem<CTextLineHitPtr>(m_plstHits, nIndex)); }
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
