using System;

namespace Welberix.Search.Core {
  public partial class TextLine: IDisposable {
    /// <summary>
    /// Native text line. Released through ReleaseNative on both dispose paths.
    /// </summary>
    private unsafe std.NativeTextLine* m_pptrLine;
    /// <summary>
    /// Wraps its own block of a native text line.
    /// </summary>
    internal unsafe TextLine(std.NativeTextLine* pLine) {
      m_pptrLine = pLine;
    }
    private void Dispose_Delayed() {
      ReleaseNative();
    }
    ~TextLine() {
      Dispose(false);
    }
    /// <summary>
    /// Frees the native line block, once.
    /// </summary>
    private unsafe void ReleaseNative() {
      std.NativeModule.Release(ref m_pptrLine);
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
