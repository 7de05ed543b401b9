/*
 * Connects native bridge code to managed UnityEngine code in two ways. A set of small marshaler
 * classes each read or write the m_Ptr field of one UnityEngine type through IIntPtrMarshaler, so
 * code holding the object only as System.Object can store or fetch its native pointer through one
 * interface. MethodToolsFunctionTable.InitializeFunctionTable uses reflection to find named helper
 * methods on a UnityEngine type and binds them to delegates. It also binds helpers from
 * TypeRegistry, TypeInformationGatherer, ObjectInstantiator, ArrayBridge and Utils, then writes
 * every delegate's function pointer into a caller-supplied table at fixed positions. Those
 * delegates live in instance fields, so the table stays usable only while that object is
 * reachable.
 */
using System;
using Windows.Foundation.Metadata;
using System.Security;
using BridgeInterface;
using System.Reflection;
using UnityEngine;
using System.Runtime.InteropServices;
using WinRTBridge;




namespace WinRTBridge
{
    /// <summary>
    /// Every marshaler in this file follows this pattern. It casts the object to its one target
    /// type and touches only m_Ptr, so an object of another type throws InvalidCastException and a
    /// null object throws NullReferenceException at the field access.
    /// </summary>
    class RectOffsetIntPtrMarshaler : IIntPtrMarshaler
    {
        /// <summary>
        /// Overwrites any pointer already stored, without releasing or checking the old value, so
        /// the caller alone decides when an object is bound to a native instance.
        /// </summary>
        public void SetIntPtr(System.Object o, IntPtr ptr)
        {
            ((RectOffset)o).m_Ptr = ptr;
        }

        /// <summary>
        /// Reads the field for an object the caller already knows is a RectOffset; the marshaler
        /// has no way to report a wrong type except by the cast throwing.
        /// </summary>
        public IntPtr GetIntPtr(System.Object o)
        {
            // Returns whatever m_Ptr holds, including IntPtr.Zero for an object that was never
            // bound, with no validation.
            return ((RectOffset)o).m_Ptr;
        }
    }


    class AnimationStateIntPtrMarshaler : IIntPtrMarshaler
    {
        public void SetIntPtr(System.Object o, IntPtr ptr)
        {
            ((AnimationState)o).m_Ptr = ptr;
        }

        public IntPtr GetIntPtr(System.Object o)
        {
            return ((AnimationState)o).m_Ptr;
        }
    }


    class AnimationCurveIntPtrMarshaler : IIntPtrMarshaler
    {
        public void SetIntPtr(System.Object o, IntPtr ptr)
        {
            ((AnimationCurve)o).m_Ptr = ptr;
        }

        public IntPtr GetIntPtr(System.Object o)
        {
            return ((AnimationCurve)o).m_Ptr;
        }
    }


    class CoroutineIntPtrMarshaler : IIntPtrMarshaler
    {
        public void SetIntPtr(System.Object o, IntPtr ptr)
        {
            ((Coroutine)o).m_Ptr = ptr;
        }

        public IntPtr GetIntPtr(System.Object o)
        {
            return ((Coroutine)o).m_Ptr;
        }
    }


    /// <summary>
    /// Same get/set contract as the marshalers above; each class differs only in the type named in
    /// its cast.
    /// </summary>
    class EventIntPtrMarshaler : IIntPtrMarshaler
    {
        public void SetIntPtr(System.Object o, IntPtr ptr)
        {
            ((Event)o).m_Ptr = ptr;
        }

        public IntPtr GetIntPtr(System.Object o)
        {
            return ((Event)o).m_Ptr;
        }
    }


    class GradientIntPtrMarshaler : IIntPtrMarshaler
    {
        public void SetIntPtr(System.Object o, IntPtr ptr)
        {
            ((Gradient)o).m_Ptr = ptr;
        }

        public IntPtr GetIntPtr(System.Object o)
        {
            return ((Gradient)o).m_Ptr;
        }
    }


    class MaterialPropertyBlockIntPtrMarshaler : IIntPtrMarshaler
    {
        public void SetIntPtr(System.Object o, IntPtr ptr)
        {
            ((MaterialPropertyBlock)o).m_Ptr = ptr;
        }

        public IntPtr GetIntPtr(System.Object o)
        {
            return ((MaterialPropertyBlock)o).m_Ptr;
        }
    }


    class GUIStyleStateIntPtrMarshaler : IIntPtrMarshaler
    {
        public void SetIntPtr(System.Object o, IntPtr ptr)
        {
            ((GUIStyleState)o).m_Ptr = ptr;
        }

        public IntPtr GetIntPtr(System.Object o)
        {
            return ((GUIStyleState)o).m_Ptr;
        }
    }


    class GUIStyleIntPtrMarshaler : IIntPtrMarshaler
    {
        public void SetIntPtr(System.Object o, IntPtr ptr)
        {
            ((GUIStyle)o).m_Ptr = ptr;
        }

        public IntPtr GetIntPtr(System.Object o)
        {
            return ((GUIStyle)o).m_Ptr;
        }
    }


    class NavMeshPathIntPtrMarshaler : IIntPtrMarshaler
    {
        public void SetIntPtr(System.Object o, IntPtr ptr)
        {
            ((NavMeshPath)o).m_Ptr = ptr;
        }

        public IntPtr GetIntPtr(System.Object o)
        {
            return ((NavMeshPath)o).m_Ptr;
        }
    }


    /// <summary>
    /// Two casts are applied. The inner cast to AssetBundleRequest rejects any other object, even
    /// another object that casts to AsyncOperation. The outer cast to AsyncOperation is the type
    /// through which m_Ptr is reached.
    /// </summary>
    class AssetBundleRequestIntPtrMarshaler : IIntPtrMarshaler
    {
        public void SetIntPtr(System.Object o, IntPtr ptr)
        {
            ((AsyncOperation)(AssetBundleRequest)o).m_Ptr = ptr;
        }

        /// <summary>
        /// Reads back the same AsyncOperation-level field that SetIntPtr writes, so a value set
        /// through this marshaler is also visible through AsyncOperationIntPtrMarshaler on the same
        /// object.
        /// </summary>
        public IntPtr GetIntPtr(System.Object o)
        {
            return ((AsyncOperation)(AssetBundleRequest)o).m_Ptr;
        }
    }


    /// <summary>
    /// Uses the same two-step cast as the request marshaler above: an AssetBundleCreateRequest is
    /// required, and m_Ptr is reached through AsyncOperation.
    /// </summary>
    class AssetBundleCreateRequestIntPtrMarshaler : IIntPtrMarshaler
    {
        public void SetIntPtr(System.Object o, IntPtr ptr)
        {
            ((AsyncOperation)(AssetBundleCreateRequest)o).m_Ptr = ptr;
        }

        public IntPtr GetIntPtr(System.Object o)
        {
            return ((AsyncOperation)(AssetBundleCreateRequest)o).m_Ptr;
        }
    }


    /// <summary>
    /// Uses the same two-step cast again, requiring a ResourceRequest.
    /// </summary>
    class ResourceRequestIntPtrMarshaler : IIntPtrMarshaler
    {
        public void SetIntPtr(System.Object o, IntPtr ptr)
        {
            ((AsyncOperation)(ResourceRequest)o).m_Ptr = ptr;
        }

        public IntPtr GetIntPtr(System.Object o)
        {
            return ((AsyncOperation)(ResourceRequest)o).m_Ptr;
        }
    }


    /// <summary>
    /// Accepts any object that casts to AsyncOperation. The request marshalers above differ from it
    /// only in demanding their specific type first.
    /// </summary>
    class AsyncOperationIntPtrMarshaler : IIntPtrMarshaler
    {
        public void SetIntPtr(System.Object o, IntPtr ptr)
        {
            ((AsyncOperation)o).m_Ptr = ptr;
        }

        public IntPtr GetIntPtr(System.Object o)
        {
            return ((AsyncOperation)o).m_Ptr;
        }
    }


    class ComputeBufferIntPtrMarshaler : IIntPtrMarshaler
    {
        public void SetIntPtr(System.Object o, IntPtr ptr)
        {
            ((ComputeBuffer)o).m_Ptr = ptr;
        }

        public IntPtr GetIntPtr(System.Object o)
        {
            return ((ComputeBuffer)o).m_Ptr;
        }
    }


    class WWWIntPtrMarshaler : IIntPtrMarshaler
    {
        public void SetIntPtr(System.Object o, IntPtr ptr)
        {
            ((WWW)o).m_Ptr = ptr;
        }

        public IntPtr GetIntPtr(System.Object o)
        {
            return ((WWW)o).m_Ptr;
        }
    }


    /// <summary>
    /// Names the type by its full namespace because only System, UnityEngine and the other listed
    /// namespaces are imported. The Rendering, Networking and Experimental.Director marshalers
    /// below do the same.
    /// </summary>
    class CloudServiceIntPtrMarshaler : IIntPtrMarshaler
    {
        public void SetIntPtr(System.Object o, IntPtr ptr)
        {
            ((UnityEngine.Cloud.Service.CloudService)o).m_Ptr = ptr;
        }

        public IntPtr GetIntPtr(System.Object o)
        {
            return ((UnityEngine.Cloud.Service.CloudService)o).m_Ptr;
        }
    }


    class TouchScreenKeyboardIntPtrMarshaler : IIntPtrMarshaler
    {
        public void SetIntPtr(System.Object o, IntPtr ptr)
        {
            ((TouchScreenKeyboard)o).m_Ptr = ptr;
        }

        public IntPtr GetIntPtr(System.Object o)
        {
            return ((TouchScreenKeyboard)o).m_Ptr;
        }
    }


    class TextGeneratorIntPtrMarshaler : IIntPtrMarshaler
    {
        public void SetIntPtr(System.Object o, IntPtr ptr)
        {
            ((TextGenerator)o).m_Ptr = ptr;
        }

        public IntPtr GetIntPtr(System.Object o)
        {
            return ((TextGenerator)o).m_Ptr;
        }
    }


    class RenderingCommandBufferIntPtrMarshaler : IIntPtrMarshaler
    {
        public void SetIntPtr(System.Object o, IntPtr ptr)
        {
            ((UnityEngine.Rendering.CommandBuffer)o).m_Ptr = ptr;
        }

        public IntPtr GetIntPtr(System.Object o)
        {
            return ((UnityEngine.Rendering.CommandBuffer)o).m_Ptr;
        }
    }


    class ConnectionSimulatorConfigIntPtrMarshaler : IIntPtrMarshaler
    {
        public void SetIntPtr(System.Object o, IntPtr ptr)
        {
            ((UnityEngine.Networking.ConnectionSimulatorConfig)o).m_Ptr = ptr;
        }

        public IntPtr GetIntPtr(System.Object o)
        {
            return ((UnityEngine.Networking.ConnectionSimulatorConfig)o).m_Ptr;
        }
    }


    class ConnectionConfigInternalIntPtrMarshaler : IIntPtrMarshaler
    {
        public void SetIntPtr(System.Object o, IntPtr ptr)
        {
            ((UnityEngine.Networking.ConnectionConfigInternal)o).m_Ptr = ptr;
        }

        public IntPtr GetIntPtr(System.Object o)
        {
            return ((UnityEngine.Networking.ConnectionConfigInternal)o).m_Ptr;
        }
    }


    class HostTopologyInternalIntPtrMarshaler : IIntPtrMarshaler
    {
        public void SetIntPtr(System.Object o, IntPtr ptr)
        {
            ((UnityEngine.Networking.HostTopologyInternal)o).m_Ptr = ptr;
        }

        public IntPtr GetIntPtr(System.Object o)
        {
            return ((UnityEngine.Networking.HostTopologyInternal)o).m_Ptr;
        }
    }


    class GlobalConfigInternalIntPtrMarshaler : IIntPtrMarshaler
    {
        public void SetIntPtr(System.Object o, IntPtr ptr)
        {
            ((UnityEngine.Networking.GlobalConfigInternal)o).m_Ptr = ptr;
        }

        public IntPtr GetIntPtr(System.Object o)
        {
            return ((UnityEngine.Networking.GlobalConfigInternal)o).m_Ptr;
        }
    }


    class CullingGroupIntPtrMarshaler : IIntPtrMarshaler
    {
        public void SetIntPtr(System.Object o, IntPtr ptr)
        {
            ((CullingGroup)o).m_Ptr = ptr;
        }

        public IntPtr GetIntPtr(System.Object o)
        {
            return ((CullingGroup)o).m_Ptr;
        }
    }


    /// <summary>
    /// Each Director marshaler casts straight to its own type rather than through a shared base, so
    /// each needs m_Ptr to be accessible on that type.
    /// </summary>
    class PlayableIntPtrMarshaler : IIntPtrMarshaler
    {
        public void SetIntPtr(System.Object o, IntPtr ptr)
        {
            ((UnityEngine.Experimental.Director.Playable)o).m_Ptr = ptr;
        }

        public IntPtr GetIntPtr(System.Object o)
        {
            return ((UnityEngine.Experimental.Director.Playable)o).m_Ptr;
        }
    }


    class AnimationPlayableIntPtrMarshaler : IIntPtrMarshaler
    {
        public void SetIntPtr(System.Object o, IntPtr ptr)
        {
            ((UnityEngine.Experimental.Director.AnimationPlayable)o).m_Ptr = ptr;
        }

        public IntPtr GetIntPtr(System.Object o)
        {
            return ((UnityEngine.Experimental.Director.AnimationPlayable)o).m_Ptr;
        }
    }


    class AnimationMixerPlayableIntPtrMarshaler : IIntPtrMarshaler
    {
        public void SetIntPtr(System.Object o, IntPtr ptr)
        {
            ((UnityEngine.Experimental.Director.AnimationMixerPlayable)o).m_Ptr = ptr;
        }

        public IntPtr GetIntPtr(System.Object o)
        {
            return ((UnityEngine.Experimental.Director.AnimationMixerPlayable)o).m_Ptr;
        }
    }


    class AnimationClipPlayableIntPtrMarshaler : IIntPtrMarshaler
    {
        public void SetIntPtr(System.Object o, IntPtr ptr)
        {
            ((UnityEngine.Experimental.Director.AnimationClipPlayable)o).m_Ptr = ptr;
        }

        public IntPtr GetIntPtr(System.Object o)
        {
            return ((UnityEngine.Experimental.Director.AnimationClipPlayable)o).m_Ptr;
        }
    }


    class AnimatorControllerPlayableIntPtrMarshaler : IIntPtrMarshaler
    {
        public void SetIntPtr(System.Object o, IntPtr ptr)
        {
            ((UnityEngine.Experimental.Director.AnimatorControllerPlayable)o).m_Ptr = ptr;
        }

        public IntPtr GetIntPtr(System.Object o)
        {
            return ((UnityEngine.Experimental.Director.AnimatorControllerPlayable)o).m_Ptr;
        }
    }

    /// <summary>
    /// These Windows.Foundation.Metadata attributes declare the class as an activatable runtime
    /// class with agile marshaling that can be used under both threading models.
    /// </summary>
    [MarshalingBehavior(MarshalingType.Agile)]
    [Threading(ThreadingModel.Both)]
    [Version(16777216)]
    [Activatable(16777216)]
    sealed class MethodToolsFunctionTable : BridgeInterface.IMethodTools
    {
        /// <summary>
        /// The delegates are kept in fields rather than locals because
        /// Marshal.GetFunctionPointerForDelegate does not keep a delegate alive. If a delegate were
        /// collected, the native pointer written for it would stop being valid. Each field feeds
        /// exactly one table slot.
        /// </summary>
        private GetUnityTypeDelegate getUnityTypeDelegate;
        private CreateInstanceDelegate createInstanceDelegate;
        private InvokeDefaultConstructorDelegate invokeDefaultConstructorDelegate;
        private InvokeMethodDelegate invokeMethodDelegate;
        /// <summary>
        /// Seven fields share InvokeMethodTypeDelegate because the typed invoke helpers all take an
        /// instance, one Int64 argument and a method pointer, and all return Int64. The Boolean
        /// through Class variants therefore all return their result as an Int64.
        /// </summary>
        private InvokeMethodTypeDelegate invokeMethodBooleanDelegate;
        private InvokeMethodTypeDelegate invokeMethodInt32Delegate;
        private InvokeMethodTypeDelegate invokeMethodInt64Delegate;
        private InvokeMethodTypeDelegate invokeMethodSingleDelegate;
        private InvokeMethodTypeDelegate invokeMethodDoubleDelegate;
        private InvokeMethodTypeDelegate invokeMethodStringDelegate;
        private InvokeMethodTypeDelegate invokeMethodClassDelegate;
        private GetFieldBooleanDelegate getFieldBooleanDelegate;
        private SetFieldBooleanDelegate setFieldBooleanDelegate;
        private GetFieldSingleDelegate getFieldSingleDelegate;
        private SetFieldSingleDelegate setFieldSingleDelegate;
        private GetFieldStructDelegate getFieldStructDelegate;
        private SetFieldStructDelegate setFieldStructDelegate;
        private GetFieldInt64Delegate getFieldInt64Delegate;
        private SetFieldInt64Delegate setFieldInt64Delegate;
        private GetSystemTypeHandleDelegate getSystemTypeHandleDelegate;
        /// <summary>
        /// Two fields share GetTypeIdFromObjectDelegate; each maps an Int64 handle to an Int32 type
        /// id but is bound to a different TypeRegistry method.
        /// </summary>
        private GetTypeIdFromObjectDelegate getObjectTypeIdDelegate;
        private GetTypeIdFromObjectDelegate getTypeIdFromSystemTypeDelegate;
        private GatherTypeInformationDelegate gatherTypeInformationDelegate;
        private CreateObjectFromTypeIdDelegate createObjectFromTypeIdDelegate;
        private FillIListWithObjectsDelegate fillIListWithObjectsDelegate;
        private IsDebuggerAttachedDelegate isDebuggerAttachedDelegate;
        private ThrowExceptionDelegate throwExceptionDelegate;
        /// <summary>
        /// Eight throw helpers share ThrowNewExceptionDelegate and differ only in which Utils
        /// method they are bound to.
        /// </summary>
        private ThrowNewExceptionDelegate throwNewArgumentExceptionDelegate;
        private ThrowNewExceptionDelegate throwNewExceptionDelegate;
        private ThrowNewExceptionDelegate throwNewIndexOutOfRangeExceptionDelegate;
        private ThrowNewExceptionDelegate throwNewInvalidOperationExceptionDelegate;
        private ThrowNewExceptionDelegate throwNewNotImplementedExceptionDelegate;
        private ThrowNewExceptionDelegate throwNewNullReferenceExceptionDelegate;
        private ThrowNewExceptionDelegate throwNewSecurityExceptionDelegate;
        private ThrowNewExceptionDelegate throwNewUnityExceptionDelegate;

        /// <summary>
        /// Treats table as the address of an array of IntPtr slots, which must have room for 35
        /// writable entries. Native callers can use the table only after this returns. Calling the
        /// method again binds fresh delegates and overwrites every slot. The previous delegates
        /// then become collectable, so pointers copied out of the old table may no longer be valid.
        /// </summary>
        unsafe public void InitializeFunctionTable(Int32 table)
        {
            // GetType returns null if no type of this name exists in the assembly, and the
            // GetTypeInfo call in the loop then fails with an exception before anything is bound.
            var bridgeType = AssemblyLoader.UnityEngineAssembly.GetType("UnityEngine.Internal.$MethodUtility");
            // Each local stays null until the loop finds a method of that exact name. Any local
            // still null at CreateDelegate throws NullReferenceException, so all nineteen names
            // must be declared on the type.
            MethodInfo getUnityTypeMethod = null;
            MethodInfo createInstanceMethod = null;
            MethodInfo invokeDefaultConstructorMethod = null;
            MethodInfo invokeMethodMethod = null;
            MethodInfo invokeMethodBooleanMethod = null;
            MethodInfo invokeMethodInt32Method = null;
            MethodInfo invokeMethodInt64Method = null;
            MethodInfo invokeMethodSingleMethod = null;
            MethodInfo invokeMethodDoubleMethod = null;
            MethodInfo invokeMethodStringMethod = null;
            MethodInfo invokeMethodClassMethod = null;
            MethodInfo getFieldBooleanMethod = null;
            MethodInfo setFieldBooleanMethod = null;
            MethodInfo getFieldSingleMethod = null;
            MethodInfo setFieldSingleMethod = null;
            MethodInfo getFieldStructMethod = null;
            MethodInfo setFieldStructMethod = null;
            MethodInfo getFieldInt64Method = null;
            MethodInfo setFieldInt64Method = null;

            // DeclaredMethods lists methods declared on this type itself at every visibility,
            // static and instance, but not inherited ones. A helper that exists only on a base
            // type is therefore not found.
            foreach (var bridgeMethod in bridgeType.GetTypeInfo().DeclaredMethods)
            {
                // Methods whose names begin with '$' are skipped before the switch, so they are
                // never bound even if the rest of the name would match.
                if (bridgeMethod.Name[0] == '$')
                    continue;

                // Matching uses the exact, case-sensitive name only. If several overloads share a
                // name, the last one enumerated wins, and names with no case are ignored.
                switch (bridgeMethod.Name)
                {
                    case "GetUnityType":
                        getUnityTypeMethod = (bridgeMethod);
                        break;
                    case "CreateInstance":
                        createInstanceMethod = (bridgeMethod);
                        break;
                    case "InvokeDefaultConstructor":
                        invokeDefaultConstructorMethod = (bridgeMethod);
                        break;
                    case "InvokeMethod":
                        invokeMethodMethod = (bridgeMethod);
                        break;
                    case "InvokeMethodBoolean":
                        invokeMethodBooleanMethod = (bridgeMethod);
                        break;
                    case "InvokeMethodInt32":
                        invokeMethodInt32Method = (bridgeMethod);
                        break;
                    case "InvokeMethodInt64":
                        invokeMethodInt64Method = (bridgeMethod);
                        break;
                    case "InvokeMethodSingle":
                        invokeMethodSingleMethod = (bridgeMethod);
                        break;
                    case "InvokeMethodDouble":
                        invokeMethodDoubleMethod = (bridgeMethod);
                        break;
                    case "InvokeMethodString":
                        invokeMethodStringMethod = (bridgeMethod);
                        break;
                    case "InvokeMethodClass":
                        invokeMethodClassMethod = (bridgeMethod);
                        break;
                    case "GetFieldBoolean":
                        getFieldBooleanMethod = (bridgeMethod);
                        break;
                    case "SetFieldBoolean":
                        setFieldBooleanMethod = (bridgeMethod);
                        break;
                    case "GetFieldSingle":
                        getFieldSingleMethod = (bridgeMethod);
                        break;
                    case "SetFieldSingle":
                        setFieldSingleMethod = (bridgeMethod);
                        break;
                    case "GetFieldStruct":
                        getFieldStructMethod = (bridgeMethod);
                        break;
                    case "SetFieldStruct":
                        setFieldStructMethod = (bridgeMethod);
                        break;
                    case "GetFieldInt64":
                        getFieldInt64Method = (bridgeMethod);
                        break;
                    case "SetFieldInt64":
                        setFieldInt64Method = (bridgeMethod);
                        break;
                }
            }

            // CreateDelegate without a target binds a static method, or an instance method with
            // the instance as its first parameter. A signature that does not fit throws
            // ArgumentException here, before any slot is written, so a failure at this stage
            // leaves the table unchanged.
            getUnityTypeDelegate = (GetUnityTypeDelegate)getUnityTypeMethod.CreateDelegate(typeof(GetUnityTypeDelegate));
            createInstanceDelegate = (CreateInstanceDelegate)createInstanceMethod.CreateDelegate(typeof(CreateInstanceDelegate));
            invokeDefaultConstructorDelegate = (InvokeDefaultConstructorDelegate)invokeDefaultConstructorMethod.CreateDelegate(typeof(InvokeDefaultConstructorDelegate));
            invokeMethodDelegate = (InvokeMethodDelegate)invokeMethodMethod.CreateDelegate(typeof(InvokeMethodDelegate));
            // All seven typed invoke methods are bound to the one InvokeMethodTypeDelegate, so
            // each reflected method must take (Int64, Int64, nint) and return Int64.
            invokeMethodBooleanDelegate = (InvokeMethodTypeDelegate)invokeMethodBooleanMethod.CreateDelegate(typeof(InvokeMethodTypeDelegate));
            invokeMethodInt32Delegate = (InvokeMethodTypeDelegate)invokeMethodInt32Method.CreateDelegate(typeof(InvokeMethodTypeDelegate));
            invokeMethodInt64Delegate = (InvokeMethodTypeDelegate)invokeMethodInt64Method.CreateDelegate(typeof(InvokeMethodTypeDelegate));
            invokeMethodSingleDelegate = (InvokeMethodTypeDelegate)invokeMethodSingleMethod.CreateDelegate(typeof(InvokeMethodTypeDelegate));
            invokeMethodDoubleDelegate = (InvokeMethodTypeDelegate)invokeMethodDoubleMethod.CreateDelegate(typeof(InvokeMethodTypeDelegate));
            invokeMethodStringDelegate = (InvokeMethodTypeDelegate)invokeMethodStringMethod.CreateDelegate(typeof(InvokeMethodTypeDelegate));
            invokeMethodClassDelegate = (InvokeMethodTypeDelegate)invokeMethodClassMethod.CreateDelegate(typeof(InvokeMethodTypeDelegate));
            getFieldBooleanDelegate = (GetFieldBooleanDelegate)getFieldBooleanMethod.CreateDelegate(typeof(GetFieldBooleanDelegate));
            setFieldBooleanDelegate = (SetFieldBooleanDelegate)setFieldBooleanMethod.CreateDelegate(typeof(SetFieldBooleanDelegate));
            getFieldSingleDelegate = (GetFieldSingleDelegate)getFieldSingleMethod.CreateDelegate(typeof(GetFieldSingleDelegate));
            setFieldSingleDelegate = (SetFieldSingleDelegate)setFieldSingleMethod.CreateDelegate(typeof(SetFieldSingleDelegate));
            getFieldStructDelegate = (GetFieldStructDelegate)getFieldStructMethod.CreateDelegate(typeof(GetFieldStructDelegate));
            setFieldStructDelegate = (SetFieldStructDelegate)setFieldStructMethod.CreateDelegate(typeof(SetFieldStructDelegate));
            getFieldInt64Delegate = (GetFieldInt64Delegate)getFieldInt64Method.CreateDelegate(typeof(GetFieldInt64Delegate));
            setFieldInt64Delegate = (SetFieldInt64Delegate)setFieldInt64Method.CreateDelegate(typeof(SetFieldInt64Delegate));

            // From here on, the targets are bridge helpers in this namespace, not reflected
            // methods. Method-group conversion checks their signatures at compile time, so these
            // lines cannot fail at run time the way CreateDelegate can.
            getSystemTypeHandleDelegate = global::WinRTBridge.TypeRegistry.GetTypeObjectHandleFromTypeId;

            // Both of these fields use the same delegate type, so the compiler accepts either
            // method in either field; only the slot each field is written to distinguishes them.
            getObjectTypeIdDelegate = global::WinRTBridge.TypeRegistry.GetObjectTypeIdFromObjectHandle;
            getTypeIdFromSystemTypeDelegate = global::WinRTBridge.TypeRegistry.GetTypeIdFromSystemTypeObjectHandle;

            // The target returns nothing, so any result has to go through the memory at the
            // typeInformation address it is given.
            gatherTypeInformationDelegate = global::WinRTBridge.TypeInformationGatherer.GatherTypeInfo;

            createObjectFromTypeIdDelegate = global::WinRTBridge.ObjectInstantiator.CreateObjectFromTypeId;

            fillIListWithObjectsDelegate = global::WinRTBridge.ArrayBridge.FillIListWithObjects;

            // Debugger detection takes no arguments and returns bool, which is marshaled by
            // default as a 4-byte value that native callers must read at that width.
            isDebuggerAttachedDelegate = global::WinRTBridge.Utils.IsDebuggerAttached;
            // ThrowException receives a handle to an exception object that already exists. The
            // eight ThrowNew helpers that follow each receive only a message string, and the bound
            // Utils method alone decides the exception type.
            throwExceptionDelegate = global::WinRTBridge.Utils.ThrowException;
            throwNewArgumentExceptionDelegate = global::WinRTBridge.Utils.ThrowNewArgumentException;
            throwNewExceptionDelegate = global::WinRTBridge.Utils.ThrowNewException;
            throwNewIndexOutOfRangeExceptionDelegate = global::WinRTBridge.Utils.ThrowNewIndexOutOfRangeException;
            throwNewInvalidOperationExceptionDelegate = global::WinRTBridge.Utils.ThrowNewInvalidOperationException;
            throwNewNotImplementedExceptionDelegate = global::WinRTBridge.Utils.ThrowNewNotImplementedException;
            throwNewNullReferenceExceptionDelegate = global::WinRTBridge.Utils.ThrowNewNullReferenceException;
            throwNewSecurityExceptionDelegate = global::WinRTBridge.Utils.ThrowNewSecurityException;
            throwNewUnityExceptionDelegate = global::WinRTBridge.Utils.ThrowNewUnityException;

            // Slots are written in field order: 0–18 hold the nineteen reflected helpers, 19–21
            // type registry lookups, 22 type gathering, 23 instantiation, 24 list filling, 25
            // debugger check, 26 ThrowException and 27–34 the ThrowNew helpers. Pointer arithmetic
            // steps by IntPtr.Size, so slot 34 sits at 34 × 4 = 136 bytes on a 32-bit process. The
            // table needs 35 × 4 = 140 bytes there, or 35 × 8 = 280 on a 64-bit process. Moving
            // any write shifts what every reader of that offset calls.
            var functionTablePointer = (IntPtr*)table;
            *(functionTablePointer + 0) = Marshal.GetFunctionPointerForDelegate(getUnityTypeDelegate);
            *(functionTablePointer + 1) = Marshal.GetFunctionPointerForDelegate(createInstanceDelegate);
            *(functionTablePointer + 2) = Marshal.GetFunctionPointerForDelegate(invokeDefaultConstructorDelegate);
            *(functionTablePointer + 3) = Marshal.GetFunctionPointerForDelegate(invokeMethodDelegate);
            *(functionTablePointer + 4) = Marshal.GetFunctionPointerForDelegate(invokeMethodBooleanDelegate);
            *(functionTablePointer + 5) = Marshal.GetFunctionPointerForDelegate(invokeMethodInt32Delegate);
            *(functionTablePointer + 6) = Marshal.GetFunctionPointerForDelegate(invokeMethodInt64Delegate);
            *(functionTablePointer + 7) = Marshal.GetFunctionPointerForDelegate(invokeMethodSingleDelegate);
            *(functionTablePointer + 8) = Marshal.GetFunctionPointerForDelegate(invokeMethodDoubleDelegate);
            *(functionTablePointer + 9) = Marshal.GetFunctionPointerForDelegate(invokeMethodStringDelegate);
            *(functionTablePointer + 10) = Marshal.GetFunctionPointerForDelegate(invokeMethodClassDelegate);
            *(functionTablePointer + 11) = Marshal.GetFunctionPointerForDelegate(getFieldBooleanDelegate);
            *(functionTablePointer + 12) = Marshal.GetFunctionPointerForDelegate(setFieldBooleanDelegate);
            *(functionTablePointer + 13) = Marshal.GetFunctionPointerForDelegate(getFieldSingleDelegate);
            *(functionTablePointer + 14) = Marshal.GetFunctionPointerForDelegate(setFieldSingleDelegate);
            *(functionTablePointer + 15) = Marshal.GetFunctionPointerForDelegate(getFieldStructDelegate);
            *(functionTablePointer + 16) = Marshal.GetFunctionPointerForDelegate(setFieldStructDelegate);
            *(functionTablePointer + 17) = Marshal.GetFunctionPointerForDelegate(getFieldInt64Delegate);
            *(functionTablePointer + 18) = Marshal.GetFunctionPointerForDelegate(setFieldInt64Delegate);
            *(functionTablePointer + 19) = Marshal.GetFunctionPointerForDelegate(getSystemTypeHandleDelegate);
            *(functionTablePointer + 20) = Marshal.GetFunctionPointerForDelegate(getObjectTypeIdDelegate);
            *(functionTablePointer + 21) = Marshal.GetFunctionPointerForDelegate(getTypeIdFromSystemTypeDelegate);
            *(functionTablePointer + 22) = Marshal.GetFunctionPointerForDelegate(gatherTypeInformationDelegate);
            *(functionTablePointer + 23) = Marshal.GetFunctionPointerForDelegate(createObjectFromTypeIdDelegate);
            *(functionTablePointer + 24) = Marshal.GetFunctionPointerForDelegate(fillIListWithObjectsDelegate);
            *(functionTablePointer + 25) = Marshal.GetFunctionPointerForDelegate(isDebuggerAttachedDelegate);
            *(functionTablePointer + 26) = Marshal.GetFunctionPointerForDelegate(throwExceptionDelegate);
            *(functionTablePointer + 27) = Marshal.GetFunctionPointerForDelegate(throwNewArgumentExceptionDelegate);
            *(functionTablePointer + 28) = Marshal.GetFunctionPointerForDelegate(throwNewExceptionDelegate);
            *(functionTablePointer + 29) = Marshal.GetFunctionPointerForDelegate(throwNewIndexOutOfRangeExceptionDelegate);
            *(functionTablePointer + 30) = Marshal.GetFunctionPointerForDelegate(throwNewInvalidOperationExceptionDelegate);
            *(functionTablePointer + 31) = Marshal.GetFunctionPointerForDelegate(throwNewNotImplementedExceptionDelegate);
            *(functionTablePointer + 32) = Marshal.GetFunctionPointerForDelegate(throwNewNullReferenceExceptionDelegate);
            *(functionTablePointer + 33) = Marshal.GetFunctionPointerForDelegate(throwNewSecurityExceptionDelegate);
            *(functionTablePointer + 34) = Marshal.GetFunctionPointerForDelegate(throwNewUnityExceptionDelegate);
        }

        /// <summary>
        /// These private delegate types define the native calling signature that
        /// GetFunctionPointerForDelegate produces, so each must keep matching both the bound method
        /// and what native callers pass. This one fills slot 0.
        /// </summary>
        private delegate nint GetUnityTypeDelegate(Int32 id, nint methodPtr);
        /// <summary>
        /// Object instances cross the boundary as Int64 values throughout these signatures, while
        /// method pointers and this managed handle use nint.
        /// </summary>
        private delegate Int64 CreateInstanceDelegate(nint managedHandle);
        private delegate Int64 InvokeDefaultConstructorDelegate(Int64 instance);
        /// <summary>
        /// Arguments arrive as a pointer to Int64 values with no count, so this signature alone
        /// does not say how many values args points to.
        /// </summary>
        private unsafe delegate Int64 InvokeMethodDelegate(Int64 instance, Int64* args, nint methodPtr);
        /// <summary>
        /// Carries exactly one Int64 argument, unlike InvokeMethodDelegate's pointer to several,
        /// which is what lets seven typed variants share it.
        /// </summary>
        private unsafe delegate Int64 InvokeMethodTypeDelegate(Int64 instance, Int64 arg, nint unityMethod);
        /// <summary>
        /// The bool return and bool parameter of the Boolean pair use default interop marshaling as
        /// a 4-byte value.
        /// </summary>
        private delegate bool GetFieldBooleanDelegate(Int64 instance, nint getterMethodPtr);
        private delegate void SetFieldBooleanDelegate(Int64 instance, bool value, nint setterMethodPtr);
        /// <summary>
        /// Singles are passed by value in both directions, with no conversion to or from Int64.
        /// </summary>
        private delegate Single GetFieldSingleDelegate(Int64 instance, nint getterMethodPtr);
        private delegate void SetFieldSingleDelegate(Int64 instance, Single value, nint setterMethodPtr);
        /// <summary>
        /// The struct pair moves a single Single together with an Int32 index, so any struct value
        /// crosses the boundary one float component per call.
        /// </summary>
        private delegate Single GetFieldStructDelegate(Int64 instance, Int32 index, nint getterMethodPtr);
        private delegate void SetFieldStructDelegate(Int64 instance, Single value, Int32 index, nint setterMethodPtr);
        /// <summary>
        /// Gives 64-bit field values their own get/set pair, passed by value like the Single pair.
        /// </summary>
        private delegate Int64 GetFieldInt64Delegate(Int64 instance, nint getterMethodPtr);
        private delegate void SetFieldInt64Delegate(Int64 instance, Int64 value, nint setterMethodPtr);
        /// <summary>
        /// Maps an Int32 type id to an Int64 handle, the reverse direction of the
        /// GetTypeIdFromObjectDelegate lookups.
        /// </summary>
        private delegate Int64 GetSystemTypeHandleDelegate(Int32 typeId);
        private delegate Int32 GetTypeIdFromObjectDelegate(Int64 instance);
        /// <summary>
        /// With a void return, the bound method can hand results back only through the memory at
        /// typeInformation.
        /// </summary>
        private delegate void GatherTypeInformationDelegate(Int32 typeId, nint typeInformation);
        /// <summary>
        /// Returns the new object as an Int64 handle, the same form CreateInstanceDelegate and the
        /// invoke delegates use for instances.
        /// </summary>
        private delegate Int64 CreateObjectFromTypeIdDelegate(Int32 typeId);
        /// <summary>
        /// Takes the list handle, a pointer to objectCount consecutive Int64 object handles, and
        /// that count. The pointer parameter is why this type is declared unsafe.
        /// </summary>
        private unsafe delegate void FillIListWithObjectsDelegate(Int64 listObject, Int64* scriptingObjects, Int32 objectCount);
        private delegate bool IsDebuggerAttachedDelegate();
        /// <summary>
        /// Takes an Int64 handle to an exception object rather than a message, matching the
        /// ThrowException slot 26.
        /// </summary>
        private delegate void ThrowExceptionDelegate(Int64 exceptionObject);
        /// <summary>
        /// Shared by slots 27–34; all eight helpers receive only the message string across the
        /// boundary.
        /// </summary>
        private delegate void ThrowNewExceptionDelegate(String message);
    }
}
