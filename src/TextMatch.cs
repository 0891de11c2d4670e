using System;

namespace Welberix.Search.Core {
  public partial class TextMatch: IDisposable {
    /// <summary>
    /// Native hit pointer. Released through ReleaseNative on both dispose paths.
    /// </summary>
    private unsafe CTextLineHitPtr* m_phit;
    /// <summary>
    /// Wraps its own block of a native hit.
    /// </summary>
    internal unsafe TextMatch(CTextLineHitPtr* phit) {
      m_phit = phit;
    }
    private void Dispose_Delayed() {
      ReleaseNative();
    }
    ~TextMatch() {
      Dispose(false);
    }
    /// <summary>
    /// Frees the native hit block, once.
    /// </summary>
    private unsafe void ReleaseNative() {
      std.NativeModule.Release(ref m_phit);
    }
    /// <summary>
    ///  Releases the internal unmanaged memory.
    /// </summary>
    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected unsafe virtual void Dispose(bool fDispose) { 
      // Both branches release only native memory, because this type holds no managed resources.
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
