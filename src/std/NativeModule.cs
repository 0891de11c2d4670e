using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace std {
    /// <summary>
    /// Allocates and frees the native blocks that the wrappers hold. Each block is a NativeBase
    /// whose handle keeps its state object alive until the block is destroyed.
    /// </summary>
    internal static unsafe class NativeModule
    {
        /// <summary>
        /// Allocates a new block of type T over oState. Two blocks may share one state.
        /// </summary>
        internal static T* Create<T>(object oState) where T : unmanaged
        {
            NativeBase* pBase = (NativeBase*)NativeMemory.Alloc((nuint)sizeof(NativeBase));
            pBase->m_hState = GCHandle.ToIntPtr(GCHandle.Alloc(oState));
            return (T*)pBase;
        }

        /// <summary>
        /// The state object behind a block.
        /// </summary>
        internal static TState GetState<TState>(void* pBlock)
        {
            return (TState)GCHandle.FromIntPtr(((NativeBase*)pBlock)->m_hState).Target;
        }

        /// <summary>
        /// Frees the handle and the block.
        /// </summary>
        internal static void DestroyBase(NativeBase* pThis)
        {
            GCHandle.FromIntPtr(pThis->m_hState).Free();
            NativeMemory.Free(pThis);
        }

        /// <summary>
        /// Destroys the block when there is one and leaves the pointer null, so a second call does
        /// nothing.
        /// </summary>
        internal static void Release<T>(ref T* p) where T : unmanaged
        {
            if (p != null)
            {
                DestroyBase((NativeBase*)p);
                p = null;
            }
        }

        /// <summary>
        /// Number of items of a native list block; 0 when there is no list.
        /// </summary>
        internal static int ListCount(void* pList)
        {
            return pList == null ? 0 : GetState<IList>(pList).Count;
        }

        /// <summary>
        /// A new block of type T over the item at nIndex of a native list block.
        /// </summary>
        internal static T* ListItem<T>(void* pList, int nIndex) where T : unmanaged
        {
            if (nIndex < 0 || nIndex >= ListCount(pList))
                throw new ArgumentOutOfRangeException("nIndex");
            return Create<T>(GetState<IList>(pList)[nIndex]);
        }
    }
}
