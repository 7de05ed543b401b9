/*
 * Maps managed objects to 64-bit ids so they can be referred to outside the managed heap. Ids live
 * in a shared static list of fixed-size blocks. Each id is the block index shifted left by 11
 * bits, combined with a slot index. Every block keeps the objects, a pinned array of reference
 * counts whose address is exposed to callers, and a per-slot count of collection passes.
 * ObjectToGCHandle fills the first block with room or appends a new one. FreeGCHandledObject and
 * the periodic FreeHandles pass release slots whose count has dropped to 1. -1 stands for null
 * throughout, and all access to the block list happens under a lock on it.
 */
namespace WinRTBridge
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Diagnostics.Contracts;
    using System.Linq;
    using System.Threading;
    using System.Runtime.InteropServices;
    using System.Runtime.CompilerServices;

    using BridgeInterface;

    // All objects have a 64 bit handle which identifies them uniquely. The first
    // 53 bits correspond to the block it is in and the next 11 bits to the handle
    // within the block.
    sealed partial class GCHandledObjectStore : IGCHandledObjects
    {
        private static GCHandledObjectStore _instance;

        /// <summary>
        /// Every construction appends a block, which ensures block 0 exists. The FreeAllBlocks
        /// reset keeps the same guarantee.
        /// </summary>
        public GCHandledObjectStore()
        {
            _instance = this;
            lock (_blocks)
            {
                _blocks.Add(new Block());
            }
        }

        public Int64 GetPointerToReferences(Int32 blockId)
        {
            lock (_blocks)
            {
                // An out-of-range block id is reported through ExceptionBridge before the list is
                // indexed.
                if (blockId >= _blocks.Count)
                    ExceptionBridge.HandleException(new Exception("Requested in correct block " + blockId + ", max blocks " + _blocks.Count));

                var ptrToReferences = _blocks[blockId].PtrToReferences.ToInt64();
                return ptrToReferences;
            }
        }

        public bool ConvertObjectToBool(Int64 handleId)
        {
            // -1 is the null id, so it converts to false here and to 0 in ConvertObjectToInt. Any
            // other id must hold a boxed value of exactly that type, or the unboxing throws
            // InvalidCastException.
            if (handleId == -1)
                return false;

            object o = GCHandleToObject(handleId);
            return (bool)o;
        }

        public Int32 ConvertObjectToInt(Int64 handleId)
        {
            if (handleId == -1)
                return 0;

            object o = GCHandleToObject(handleId);
            return (Int32)o;
        }
    }

    sealed partial class GCHandledObjectStore
    {
        /// <summary>
        /// Holds 2048 slots. A slot is owned while its object entry is non-null, and its reference
        /// count is 1 when only the store holds it, or higher while retained.
        /// </summary>
        internal class Block
        {
            public const Int32 kMaxHandlesShift = 11;
            public const Int32 kMaxHandlesPerBlock = 1 << kMaxHandlesShift;
            /// <summary>
            /// With a shift of 11, each block has 2048 slots and the mask is 2047 (binary
            /// 11111111111). The mask extracts the slot index from an id.
            /// </summary>
            public const Int32 kHandleMask = kMaxHandlesPerBlock - 1;

            public const Int32 kObjectAllocateOnlyByGCHandledObjects = 1;


            /// <summary>
            /// Pins _handlesReferenceCount so that the address from PtrToReferences stays valid
            /// while the counts are read and written through it.
            /// </summary>
            GCHandle _handleToReferences;
            Int32 _freeHandlesCount;
            /// <summary>
            /// This is where the free-slot search starts; it is not advanced after an allocation,
            /// so the next search first steps past the slot it just filled.
            /// </summary>
            Int32 _cachedNextFreeHandle;

            Object[] _handles = new Object[kMaxHandlesPerBlock];
            Int32[] _handlesReferenceCount = new Int32[kMaxHandlesPerBlock];
            /// <summary>
            /// Counts consecutive FreeHandles passes during which a slot's reference count stayed
            /// at 1.
            /// </summary>
            Int32[] _handlesPendingForDeletionFrameCount = new Int32[kMaxHandlesPerBlock];


            public Block()
            {
                _handleToReferences = GCHandle.Alloc(_handlesReferenceCount, GCHandleType.Pinned);
                _freeHandlesCount = kMaxHandlesPerBlock;
                _cachedNextFreeHandle = 0;
            }

            /// <summary>
            /// Releases the pin when the block is collected, for example after FreeAllBlocks drops
            /// the old blocks.
            /// </summary>
            ~Block()
            {
                _handleToReferences.Free();
            }

            public IntPtr PtrToReferences  { get { return _handleToReferences.AddrOfPinnedObject(); } }

            // Allocates an unused handle id, increases reference count to 1
            public Int32 AllocateHandle(Object o, bool retain)
            {
                lock (this)
                {
                    // -1 signals a full block. ObjectToGCHandle checks FreeHandleCount first, so
                    // it does not normally reach this.
                    if (_freeHandlesCount == 0)
                        return -1;

                    Int32 handleId;
                    // This wraps around the block and is bounded by 2048 steps. Because
                    // _freeHandlesCount is non-zero, a null slot exists.
                    for (handleId = 0; handleId < kMaxHandlesPerBlock && _handles[_cachedNextFreeHandle] != null; handleId++)
                        _cachedNextFreeHandle = (_cachedNextFreeHandle + 1) % kMaxHandlesPerBlock;

                    handleId = _cachedNextFreeHandle;

                    _handles[handleId] = o;
                    // A plain allocation starts at 1, the store's own reference. A retained one
                    // starts at 2, so neither FreeHandle nor FreeHandles will reclaim it until
                    // some other path brings the count back down to 1.
                    _handlesReferenceCount[handleId] = 1 + (retain ? 1 : 0);
                    _handlesPendingForDeletionFrameCount[handleId] = 0;
                    _freeHandlesCount--;

                    return handleId;
                }
            }

            public void FreeHandle(Int32 handleId)
            {
                // Free the handle when there is no native reference left to it and
                // if it was already freed through AddRef before.
                lock (this)
                {
                    // The counts can be changed through the pinned pointer outside this lock,
                    // hence the volatile access. The null check makes a second free of the same
                    // slot do nothing, so _freeHandlesCount is not incremented twice.
                    if (Volatile.Read(ref _handlesReferenceCount[handleId]) == 1 && _handles[handleId] != null)
                    {
                        Volatile.Write(ref _handlesReferenceCount[handleId], 0);
                        _handles[handleId] = null;
                        _freeHandlesCount++;
                    }
                }
            }

            public void FreeHandles()
            {
                // A block with every slot free has nothing to scan and is skipped without taking
                // its lock.
                if (_freeHandlesCount == kMaxHandlesPerBlock)
                    return;

                lock (this)
                {
                    // Free the handle when there is no native reference left
                    // and have been this way for at least one full marshaling frame
                    // Every frame managed part will make a hit marshaller call, and the same managed
                    // "frame" will last until there will be hit marshalled call.
                    // If we increment instance deletion pending count every frame and delete instance only
                    // when this count is equal to 2, then if we had a hit marshalling object that was not
                    // deleted yet, we will queue it up for deletion again.
                    for (Int32 handleId = 0; handleId < kMaxHandlesPerBlock; handleId++)
                    {
                        if (Volatile.Read(ref _handlesReferenceCount[handleId]) == 1)
                        {
                            // For a slot held only by the store, the first pass raises the pending
                            // count to 1 and keeps the slot. The second consecutive pass raises it
                            // to 2, which is greater than 1, so the slot is freed. Any pass that
                            // sees a count other than 1, free slots included, resets the pending
                            // count to 0.
                            _handlesPendingForDeletionFrameCount[handleId]++;
                            if (_handles[handleId] != null && _handlesPendingForDeletionFrameCount[handleId] > 1)
                            {
                                Volatile.Write(ref _handlesReferenceCount[handleId], 0);
                                _handles[handleId] = null;
                                _freeHandlesCount++;
                            }
                        }
                        else // handle has been forced to be alive - we should reset deletion pending count for it.
                            _handlesPendingForDeletionFrameCount[handleId] = 0;
                    }
                }
            }

            public Int32 FreeHandleCount  { get { return _freeHandlesCount; } }

            public Object[] Handles { get  { return _handles; } }
            public Int32[] HandlesReferenceCount { get  { return _handlesReferenceCount; } }

            /// <summary>
            /// Checks three conditions: no count is negative, the number of slots with a count of 1
            /// or more does not exceed the number of non-null slots, and the non-null slots equal
            /// 2048 minus _freeHandlesCount. Any breach is reported, not thrown.
            /// </summary>
            public void Validate()
            {
                Int32 ownedHandleCount = 0;
                Int32 allocatedHandleCount = 0;

                for (Int32 i = 0; i < kMaxHandlesPerBlock; i++)
                {
                    if (_handles[i] != null)
                        ownedHandleCount++;
                    if (_handlesReferenceCount[i] < 0)
                        ExceptionBridge.HandleException(new Exception("Impossible"));
                    if (_handlesReferenceCount[i] >= 1)
                        allocatedHandleCount++;
                }

                // Every allocated handle must be also owned
                if (allocatedHandleCount > ownedHandleCount)
                    ExceptionBridge.HandleException(new Exception("Impossible"));

                if (ownedHandleCount != (kMaxHandlesPerBlock - _freeHandlesCount))
                    ExceptionBridge.HandleException(new Exception("Impossible"));
            }
        }

        /// <summary>
        /// A block's index in this list is the high part of its ids, so blocks are only appended,
        /// and removed only all at once in FreeAllBlocks.
        /// </summary>
        private static List<Block> _blocks = new List<Block>();

        // Generate a handle id for a block. Handle ids are 64-bit:
        // - the first 53 bits are the block id and
        // - the last 11 bits the handle within the block.
        static long GenerateHandleId(Int32 blockId, Int32 objectHandleIdInBlock)
        {
            // Block 2, slot 5 gives (2 << 11) | 5 = 4101. Decoding shifts back, 4101 >> 11 = 2,
            // and masks, 4101 & 2047 = 5.
            return ((long)blockId << Block.kMaxHandlesShift) | (long)objectHandleIdInBlock;
        }

        public static Int64 ObjectToGCHandle([In]Object o)
        {
            return ObjectToGCHandle(o, false);
        }
        public static Int64 ObjectToGCHandleRetain([In]Object o)
        {
            return ObjectToGCHandle(o, true);
        }

        private static Int64 ObjectToGCHandle(Object o, bool retain)
        {
            // Null is never stored; it always maps to -1.
            if (o == null)
                return -1;

            lock (_blocks)
            {
                for (Int32 blockId = 0; blockId < _blocks.Count; ++blockId)
                {
                    // The first block with a free slot wins, so freed slots in low blocks are
                    // reused before the list grows.
                    if (_blocks[blockId].FreeHandleCount > 0)
                        return GenerateHandleId(blockId, _blocks[blockId].AllocateHandle(o, retain));
                }

                var b = new Block();
                // The id uses _blocks.Count before the Add, which is exactly the index the new
                // block receives.
                var handleId = GenerateHandleId(_blocks.Count, b.AllocateHandle(o, retain));
                _blocks.Add(b);
                return handleId;
            }
        }

        public static void FreeGCHandledObject([In]Int64 handleId)
        {
            if (handleId == -1)
                return;

            // This decoding is the inverse of GenerateHandleId.
            int blockId = (int)(handleId >> Block.kMaxHandlesShift);
            // A -1 returns early, before this decoding.
            int handleIdInBlock = (int)(handleId & Block.kHandleMask);

            lock (_blocks)
            {
                _blocks[blockId].FreeHandle(handleIdInBlock);
            }
        }

        public static object GCHandleToObject([In]Int64 handleId)
        {
            if (handleId == -1)
                return null;

            int blockId = (int)(handleId >> Block.kMaxHandlesShift);
            int handleIdInBlock = (int)(handleId & Block.kHandleMask);

            lock (_blocks)
            {
                // A freed slot holds null, so a stale id returns null, or whatever object reused
                // the slot since.
                return _blocks[blockId].Handles[handleIdInBlock];
            }
        }

        public static object GCHandleToPinnedArrayObject([In]Int64 handleId)
        {
            if (handleId == -1)
                return null;

            var o = GCHandleToObject(handleId);
            // A PinnedArray is unwrapped to its ArrayObject. Any other object comes back
            // unchanged.
            var wrapper = o as PinnedArray;
            if (wrapper != null)
                return wrapper.ArrayObject;
            return o;
        }

        public static Int64 ArrayToGCHandle([In]Object o)
        {
            if (o == null)
                return -1;

            // A new wrapper is created on each call, so wrapping the same array twice uses two
            // slots.
            return ObjectToGCHandle(new PinnedArray(o));
        }

        public Int32 BlockCount
        {
            get
            {
                lock (_blocks)
                {
                    return _blocks.Count;
                }
            }
        }

        public void FreeHandles()
        {
            lock (_blocks)
            {
                foreach (var block in _blocks)
                    block.FreeHandles();
            }
        }

        public Int32 AllocatedObjectCount
        {
            get
            {
                Int32 count = 0;

                lock (_blocks)
                {
                    for (var blockId = 0; blockId < _blocks.Count; ++blockId)
                        count += Block.kMaxHandlesPerBlock - _blocks[blockId].FreeHandleCount;
                }

                return count;
            }
        }

        public void ValidateBlocks()
        {
            lock (_blocks)
            {
                var i = 0;
                for (i = 0; i < _blocks.Count; ++i)
                    _blocks[i].Validate();
            }
        }

        public void ValidateObject(Int64 handleId, Int32 blockId, Int32 handleIdInBlock, Int32 referenceCount, Int32 ptrToReferences)
        {
            try
            {
                // Here the id carries the object's identity hash in its upper 32 bits and the
                // store id in its lower 32. Each part is checked against the given block id, slot
                // index, reference count and pin address, plus the hash of the stored object. The
                // first mismatch is thrown and then reported through ExceptionBridge.
                int handleHash = (int)(handleId >> 32);
                Int64 handle = (handleId & 0xffffffff);
                int calculatedBlockId = (int)(handle >> Block.kMaxHandlesShift);
                int calculatedHandleIdInBlock = (int)(handle & Block.kHandleMask);

                if (calculatedBlockId != blockId)
                    throw new Exception("ValidateObject: blockId");
                if (calculatedHandleIdInBlock != handleIdInBlock)
                    throw new Exception("ValidateObject: handleIdInBlock");

                Block b;
                lock (_blocks)
                {
                    b = _blocks[blockId];
                }
                var refCount = b.HandlesReferenceCount[handleIdInBlock];
                if (referenceCount != refCount)
                    throw new Exception("ValidateObject: referenceCount");
                // The pin address is narrowed to int before comparing, to match the Int32
                // argument.
                if (ptrToReferences != (int)b.PtrToReferences)
                    throw new Exception("ValidateObject: ptrToReferences");

                var h = b.Handles[handleIdInBlock];
                if (handleHash != RuntimeHelpers.GetHashCode(h))
                    throw new Exception("ValidateObject: Incorrect hashcode");
            }
            catch (Exception ex)
            {
                ExceptionBridge.HandleException(ex);
            }
        }

        /// <summary>
        /// Runs one collection pass and optionally reports live objects as leaks. It then replaces
        /// every block with a single empty one, so any id issued earlier no longer resolves to its
        /// object.
        /// </summary>
        public void FreeAllBlocks(bool checkForLeaks)
        {
            try
            {
                // Free all pending handles.
                FreeHandles();

                if (checkForLeaks)
                {
                    var n = AllocatedObjectCount;
                    if (n > 0)
                        throw new Exception("There were still " + n + " allocated objects.");
                }

                lock (_blocks)
                {
                    _blocks.Clear();
                    _blocks.Add(new Block());
                }
            }
            catch (Exception ex)
            {
                ExceptionBridge.HandleException(ex);
            }
        }
    }
}
