/*
 * Declares a native structure fixed at 64 bytes that is handled only through pointers. Destroy
 * passes the pointer, recast as NativeBase*, to NativeModule.DestroyBase.
 */
using System.Runtime.InteropServices;

namespace std {
    /// <summary>
    /// Native structure of 64 bytes.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size=0x40)]
    [System.Runtime.CompilerServices.NativeCppClass]
    [System.Runtime.CompilerServices.UnsafeValueType]
    internal unsafe struct NativeBlock 
    {
        #region Fields
        #pragma warning disable 169
        /// <summary>
        /// The struct's size comes from StructLayout's Size=0x40, not from this single long field.
        /// </summary>
        private long m_nValue;
        #pragma warning restore 169
        #endregion
        
        #region Methods
        /// <summary>
        /// Destroys the native structure.
        /// </summary>
        public static void Destroy(NativeBlock* pThis) 
        {
            NativeModule.DestroyBase((NativeBase*)pThis);
        }
        #endregion
    }
}
