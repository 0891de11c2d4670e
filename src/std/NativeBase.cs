using System;
using System.Runtime.InteropServices;

namespace std {
    /// <summary>
    /// Header of every native block: a GCHandle to the managed object that carries the native
    /// object's state.
    /// </summary>
    [StructLayout(LayoutKind.Sequential)]
    internal struct NativeBase
    {
        internal IntPtr m_hState;
    }
}
