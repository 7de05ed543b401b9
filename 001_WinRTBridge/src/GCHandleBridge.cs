/*
 * Wraps System.Runtime.InteropServices.GCHandle behind integer ids. Create and CreateWeak allocate
 * strong and weak handles and return them narrowed to Int32. GetObject and Release decode such an
 * id back into a GCHandle. The GC-suffixed methods convert between these ids and the 64-bit ids of
 * GCHandledObjectStore.
 */
namespace WinRTBridge
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Diagnostics.Contracts;
    using System.Runtime.InteropServices;
    using System.Runtime.InteropServices.WindowsRuntime;

    using BridgeInterface;

    sealed class GCHandleBridge : global::BridgeInterface.IGCHandles
    {
        public Int32 Create(object objWrapper)
        {
            var handle = System.Runtime.InteropServices.GCHandle.Alloc(objWrapper);
            return (Int32)System.Runtime.InteropServices.GCHandle.ToIntPtr(handle);
        }

        public Int32 CreateWeak(object objWrapper)
        {
            // A weak handle does not keep the object alive, so GetObject can later return null for
            // it.
            var handle = System.Runtime.InteropServices.GCHandle.Alloc(objWrapper, GCHandleType.Weak);
            return (Int32)System.Runtime.InteropServices.GCHandle.ToIntPtr(handle);
        }

        public void Release(Int32 handle)
        {
            // Id 0 means no handle, so Release ignores it and GetObject returns null for it.
            if (handle == 0)
                return;

            GCHandle.FromIntPtr(new IntPtr(handle)).Free();
        }

        public Object GetObject(Int32 handle)
        {
            if (handle == 0)
                return null;

            return GCHandle.FromIntPtr(new IntPtr(handle)).Target;
        }

        public Int32 CreateGC(Int64 objWrapper)
        {
            // A store id of -1 resolves to null, so this allocates a handle whose target is null.
            return Create(GCHandledObjectStore.GCHandleToObject(objWrapper));
        }

        public Int32 CreateWeakGC(Int64 objWrapper)
        {
            return CreateWeak(GCHandledObjectStore.GCHandleToObject(objWrapper));
        }

        public Int64 GetObjectGC(Int32 handle)
        {
            // Each call allocates a fresh store id with a reference count of 1; a null target
            // gives -1.
            var o = GetObject(handle);
            return GCHandledObjectStore.ObjectToGCHandle(o);
        }
    }
}
