using System;

namespace Welberix.Search.Core {
  public partial class OCRConfiguration: IDisposable {
    /// <summary>
    /// Native configuration data. Released through ReleaseNative on both dispose paths.
    /// </summary>
    private unsafe std.NativeOCRConfig* m_pptrConfigData;
    private void Dispose_Delayed() {
      ReleaseNative();
    }
    ~OCRConfiguration() {
      Dispose(false);
    }
    /// <summary>
    /// Frees the native configuration block, once.
    /// </summary>
    private unsafe void ReleaseNative() {
      std.NativeModule.Release(ref m_pptrConfigData);
    }
    /// <summary>
    ///  Releases the internal unmanaged memory.
    /// </summary>
    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected unsafe virtual void Dispose(bool fDispose) { 
      // Both branches end in ReleaseNative, because this type holds no managed state to drop.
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
