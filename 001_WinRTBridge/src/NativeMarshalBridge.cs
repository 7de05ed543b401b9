/*
 * Converts Unity objects and values between managed code and a native layer, in both directions.
 * Objects cross the boundary as long GC handles resolved through GCHandledObjectStore, native
 * pointers cross as 32-bit ints, and composite values are flattened into primitive arguments. The
 * native pointer inside each wrapper object is read and written through a per-type
 * IIntPtrMarshaler table, which native code reaches through function pointers made from delegates
 * this instance holds. Managed-to-native copies go out through callbacks that
 * SetupMarshalCallbacks must register first. Native-to-managed copies either fill an existing
 * object found by its dest handle or build a new value and return a handle to it.
 */
#pragma warning disable 1591

using System;
using System.Reflection;

namespace WinRTBridge
{
	internal sealed class NativeMarshalBridge : BridgeInterface.IMarshalling
	{
		/// <summary>
		/// Maps each exact runtime type to the marshaler that reads and writes its native pointer
		/// field. The table is static, so every bridge instance shares one table built once at type
		/// initialization. Lookups use the object's exact type, so a subclass matches only through
		/// its own entry, as AssetBundleRequest and ResourceRequest do here.
		/// </summary>
		internal static System.Collections.Generic.Dictionary<Type, IIntPtrMarshaler> _intPtrMarshallers = new System.Collections.Generic.Dictionary<Type, IIntPtrMarshaler>() {
			{typeof(UnityEngine.RectOffset), new RectOffsetIntPtrMarshaler()},
			{typeof(UnityEngine.AnimationState), new AnimationStateIntPtrMarshaler()},
			{typeof(UnityEngine.AnimationCurve), new AnimationCurveIntPtrMarshaler()},
			{typeof(UnityEngine.Coroutine), new CoroutineIntPtrMarshaler()},
			{typeof(UnityEngine.Event), new EventIntPtrMarshaler()},
			{typeof(UnityEngine.Gradient), new GradientIntPtrMarshaler()},
			{typeof(UnityEngine.MaterialPropertyBlock), new MaterialPropertyBlockIntPtrMarshaler()},
			{typeof(UnityEngine.GUIStyleState), new GUIStyleStateIntPtrMarshaler()},
			{typeof(UnityEngine.GUIStyle), new GUIStyleIntPtrMarshaler()},
			{typeof(UnityEngine.NavMeshPath), new NavMeshPathIntPtrMarshaler()},
			{typeof(UnityEngine.AsyncOperation), new AsyncOperationIntPtrMarshaler()},
			{typeof(UnityEngine.ComputeBuffer), new ComputeBufferIntPtrMarshaler()},
			{typeof(UnityEngine.WWW), new WWWIntPtrMarshaler()},
			{typeof(UnityEngine.AssetBundleRequest), new AssetBundleRequestIntPtrMarshaler()},
			{typeof(UnityEngine.AssetBundleCreateRequest), new AssetBundleCreateRequestIntPtrMarshaler()},
			{typeof(UnityEngine.TouchScreenKeyboard), new TouchScreenKeyboardIntPtrMarshaler()},
			{typeof(UnityEngine.TextGenerator), new TextGeneratorIntPtrMarshaler()},
			{typeof(UnityEngine.Rendering.CommandBuffer), new RenderingCommandBufferIntPtrMarshaler()},
			{typeof(UnityEngine.ResourceRequest), new ResourceRequestIntPtrMarshaler()},
			{typeof(UnityEngine.Networking.ConnectionSimulatorConfig), new ConnectionSimulatorConfigIntPtrMarshaler()},
			{typeof(UnityEngine.Networking.ConnectionConfigInternal), new ConnectionConfigInternalIntPtrMarshaler()},
			{typeof(UnityEngine.Networking.HostTopologyInternal), new HostTopologyInternalIntPtrMarshaler()},
			{typeof(UnityEngine.Networking.GlobalConfigInternal), new GlobalConfigInternalIntPtrMarshaler()},
			{typeof(UnityEngine.CullingGroup), new CullingGroupIntPtrMarshaler()},
			{typeof(UnityEngine.Experimental.Director.Playable), new PlayableIntPtrMarshaler()},
			{typeof(UnityEngine.Experimental.Director.AnimationMixerPlayable), new AnimationMixerPlayableIntPtrMarshaler()},
			{typeof(UnityEngine.Experimental.Director.AnimationClipPlayable), new AnimationClipPlayableIntPtrMarshaler()},
			{typeof(UnityEngine.Experimental.Director.AnimationPlayable), new AnimationPlayableIntPtrMarshaler()},
			{typeof(UnityEngine.Cloud.Service.CloudService), new CloudServiceIntPtrMarshaler()},
			{typeof(UnityEngine.Experimental.Director.AnimatorControllerPlayable), new AnimatorControllerPlayableIntPtrMarshaler()},
		};
		/// <summary>
		/// Fallback for types with no exact entry: any instance assignable to a key here uses that
		/// key's marshaler. With the single AnimationPlayable key, a type derived from
		/// AnimationPlayable that is not listed above still resolves. Listed types such as
		/// AnimationMixerPlayable are matched by the exact table and never reach this one.
		/// </summary>
		internal static System.Collections.Generic.Dictionary<Type, IIntPtrMarshaler> _baseClassIntPtrMarshallers = new System.Collections.Generic.Dictionary<Type, IIntPtrMarshaler>() {
			{typeof(UnityEngine.Experimental.Director.AnimationPlayable), new AnimationPlayableIntPtrMarshaler()},
		};
        /// <summary>
        /// Shape native code calls through the pointer from
        /// GetMarshalFirstFieldIntoNativePtrDelegatePtr: it takes the object's GC handle and
        /// returns the object's native pointer as an int.
        /// </summary>
        internal delegate int MarshalFirstFieldIntoNativePtrDelegate(long instance);
		/// <summary>
		/// Counterpart for writing: it takes the object's GC handle and the native pointer to store
		/// in that object.
		/// </summary>
		internal delegate void MarshalNativePtrIntoFirstFieldDelegate(long instance, int ptr);

		/// <summary>
		/// Stores ptr into the instance's native pointer field. The exact-type table is tried
		/// first, then the base-class scan, and the first match returns. An unregistered type
		/// raises NotImplementedException. That exception, like any thrown by a marshaler, goes to
		/// ExceptionBridge.HandleException with the type's full name instead of leaving this
		/// method.
		/// </summary>
		public void MarshalNativePtrIntoFirstField(object instance, int ptr)
		{
			try
			{
				Type type = instance.GetType();
				IIntPtrMarshaler marshaler;
				if (_intPtrMarshallers.TryGetValue(type, out marshaler))
				{
					marshaler.SetIntPtr(instance, new IntPtr(ptr));
					return;
				}

				// The scan runs only after the exact lookup misses, so an exact entry always takes
				// precedence over a matching base type.
				foreach(var item in _baseClassIntPtrMarshallers)
				{
					if (item.Key.GetTypeInfo().IsAssignableFrom(type.GetTypeInfo()))
					{
						item.Value.SetIntPtr(instance, new IntPtr(ptr));
						return;
					}
				}

				// Reached only when neither table matches; the catch below reports it together
				// with the type name.
				throw new NotImplementedException();
			}
			catch (Exception e)
			{
				ExceptionBridge.HandleException(e, "MarshalNativePtrIntoFirstField type: " + instance.GetType().FullName);
			}
		}

		/// <summary>
		/// Reads the instance's native pointer with the same two-stage lookup as the setter and
		/// narrows the IntPtr to int.
		/// </summary>
		public int MarshalFirstFieldIntoNativePtr(object instance)
		{
			try
			{
				Type type = instance.GetType();
				IIntPtrMarshaler marshaler;
				if (_intPtrMarshallers.TryGetValue(type, out marshaler))
				{
					return(int)marshaler.GetIntPtr(instance);
				}

				foreach (var item in _baseClassIntPtrMarshallers)
				{
					if (item.Key.GetTypeInfo().IsAssignableFrom(type.GetTypeInfo()))
					{
						return (int)item.Value.GetIntPtr(instance);
					}
				}
				throw new NotImplementedException();
			}
			catch (Exception e)
			{
				ExceptionBridge.HandleException(e, "MarshalFirstFieldIntoNativePtr type: " + instance.GetType().FullName);
			}
			// Reached only after the catch has run, so a failed lookup or a throwing marshaler
			// yields 0. Callers cannot tell that apart from a stored pointer of zero.
			return 0;
		}

		/// <summary>
		/// Entry point for native callers: resolves the long GC handle to its object and hands it
		/// to MarshalNativePtrIntoFirstField.
		/// </summary>
		public void MarshalNativePtrIntoFirstFieldGC(long instance, int ptr)
		{
			MarshalNativePtrIntoFirstField(GCHandledObjectStore.GCHandleToObject(instance), ptr);
		}

		/// <summary>
		/// Same handle resolution for the read direction; the int result goes straight back to
		/// native code.
		/// </summary>
		public int MarshalFirstFieldIntoNativePtrGC(long instance)
		{
			return MarshalFirstFieldIntoNativePtr(GCHandledObjectStore.GCHandleToObject(instance));
		}

		/// <summary>
		/// Holding the delegates in fields keeps them reachable from this instance. A collected
		/// delegate would leave the function pointer given to native code with nothing behind it.
		/// </summary>
		private MarshalFirstFieldIntoNativePtrDelegate _marshalFirstFieldIntoNativePtrDelegate;
		private MarshalNativePtrIntoFirstFieldDelegate _marshalNativePtrIntoFirstFieldDelegate;
		/// <summary>
		/// Wraps MarshalFirstFieldIntoNativePtrGC in a delegate, stores it in the field above, and
		/// returns an unmanaged function pointer for it as an int. Each call replaces the stored
		/// delegate. If creating the pointer throws, the error is reported through ExceptionBridge
		/// and 0 is returned.
		/// </summary>
		public int GetMarshalFirstFieldIntoNativePtrDelegatePtr()
		{
			try
			{
				_marshalFirstFieldIntoNativePtrDelegate = new MarshalFirstFieldIntoNativePtrDelegate(MarshalFirstFieldIntoNativePtrGC);
				System.IntPtr ptr = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate<MarshalFirstFieldIntoNativePtrDelegate>(_marshalFirstFieldIntoNativePtrDelegate);
				return((int)ptr);
			}
			catch (Exception e)
			{
				ExceptionBridge.HandleException(e);
			}
			return 0;
		}

		/// <summary>
		/// Same steps as the getter above for the write direction, bound to
		/// MarshalNativePtrIntoFirstFieldGC and stored in its own field.
		/// </summary>
		public int GetMarshalNativePtrIntoFirstFieldDelegatePtr()
		{
			try
			{
				_marshalNativePtrIntoFirstFieldDelegate = new MarshalNativePtrIntoFirstFieldDelegate(MarshalNativePtrIntoFirstFieldGC);
				System.IntPtr ptr = System.Runtime.InteropServices.Marshal.GetFunctionPointerForDelegate<MarshalNativePtrIntoFirstFieldDelegate>(_marshalNativePtrIntoFirstFieldDelegate);
				return ((int)ptr);
			}
			catch (Exception e)
			{
				ExceptionBridge.HandleException(e);
			}
			return 0;
		}

		/// <summary>
		/// Rebuilds a Rect with the position-and-size constructor, so m_XMin and m_YMin become x
		/// and y, and m_Width and m_Height become width and height.
		/// </summary>
		internal static UnityEngine.Rect ToUnityEngineRect(BridgeInterface.RectWrapper rc)
		{
			return new UnityEngine.Rect(rc.m_XMin, rc.m_YMin, rc.m_Width, rc.m_Height);
		}

		/// <summary>
		/// Inverse of ToUnityEngineRect. Rect(1, 2, 3, 4) gives m_XMin 1, m_YMin 2, m_Width 3 and
		/// m_Height 4, and converting that back yields the same Rect. The struct is filled field by
		/// field without new, so every one of its fields must be assigned before return.
		/// </summary>
		internal static BridgeInterface.RectWrapper ToRectWrapper(UnityEngine.Rect rc)
		{
			BridgeInterface.RectWrapper ret;
			ret.m_XMin = rc.xMin;
			ret.m_YMin = rc.yMin;
			ret.m_Width = rc.width;
			ret.m_Height = rc.height;
			return ret;
		}

		/// <summary>
		/// Copies the four channels by name into the wrapper passed across the bridge; the order of
		/// the assignments has no effect.
		/// </summary>
		internal static BridgeInterface.ColorWrapper ToColorWrapper(UnityEngine.Color c)
		{
			BridgeInterface.ColorWrapper ret;
			ret.r = c.r;
			ret.b = c.b;
			ret.g = c.g;
			ret.a = c.a;
			return ret;
		}

		/// <summary>
		/// Native callbacks the managed-to-native methods use to push data into a native target.
		/// They stay null until SetupMarshalCallbacks runs, so calling one of those methods earlier
		/// throws NullReferenceException at the delegate call.
		/// </summary>
		private BridgeInterface.MarshallNativeMonoAnimationEvent1 _marshalSetMonoAnimationEvent1;
		private BridgeInterface.MarshallNativeMonoAnimationEvent2 _marshalSetMonoAnimationEvent2;
		private BridgeInterface.MarshalSetScriptingLOD _marshalSetScriptingLOD;
		private BridgeInterface.MarshalSetNavMeshPath _marshalSetNavMeshPath;
		private BridgeInterface.MarshalSetMonoGUIContent _marshalSetMonoGUIContent;
		private BridgeInterface.MarshalSetLightmapDataMono _marshalSetLightmapDataMono;
		private BridgeInterface.MarshalSetMonoTreePrototype _marshalSetMonoTreePrototype;
		private BridgeInterface.MarshalSetMonoDetailPrototype1 _marshalSetMonoDetailPrototype1;
		private BridgeInterface.MarshalSetMonoDetailPrototype2 _marshalSetMonoDetailPrototype2;
		private BridgeInterface.MarshalSetMonoSplatPrototype _marshalSetMonoSplatPrototype;
		private BridgeInterface.MarshalSetScriptingCharacterInfo _marshalSetScriptingCharacterInfo;
		private BridgeInterface.MarshalSetMonoAnimatorControllerParameter _marshalSetMonoAnimatorControllerParameter;
		private BridgeInterface.MarshalCloudServiceConfig _marshalCloudServiceConfig;
		private BridgeInterface.MarshalHumanDescription _marshalHumanDescription;
		private BridgeInterface.MarshalNavMeshTriangulation _marshalNavMeshTriangulation;
		/// <summary>
		/// Registers every native callback in one call and must run before any managed-to-native
		/// copy. Calling it again replaces all of them.
		/// </summary>
		public void SetupMarshalCallbacks(BridgeInterface.MarshallNativeMonoAnimationEvent1 marshalSetMonoAnimationEvent1,
										  BridgeInterface.MarshallNativeMonoAnimationEvent2 marshalSetMonoAnimationEvent2,
										  BridgeInterface.MarshalSetScriptingLOD marshalSetScriptingLOD,
										  BridgeInterface.MarshalSetNavMeshPath marshalSetNavMeshPath,
										  BridgeInterface.MarshalSetMonoGUIContent marshalSetMonoGUIContent,
										  BridgeInterface.MarshalSetLightmapDataMono marshalSetLightmapDataMono,
										  BridgeInterface.MarshalSetMonoTreePrototype marshalSetMonoTreePrototype,
										  BridgeInterface.MarshalSetMonoDetailPrototype1 marshalSetMonoDetailPrototype1,
										  BridgeInterface.MarshalSetMonoDetailPrototype2 marshalSetMonoDetailPrototype2,
										  BridgeInterface.MarshalSetMonoSplatPrototype marshalSetMonoSplatPrototype,
										  BridgeInterface.MarshalSetScriptingCharacterInfo marshalSetCharacterInfo,
										  BridgeInterface.MarshalSetMonoAnimatorControllerParameter marshalSetMonoAnimatorControllerParameter,
										  BridgeInterface.MarshalCloudServiceConfig marshalCloudServiceConfig,
										  BridgeInterface.MarshalHumanDescription marshalHumanDescription,
										  BridgeInterface.MarshalNavMeshTriangulation marshalNavMeshTriangulation
										  )
		{
			_marshalSetMonoAnimationEvent1 = marshalSetMonoAnimationEvent1;
			_marshalSetMonoAnimationEvent2 = marshalSetMonoAnimationEvent2;
			_marshalSetScriptingLOD = marshalSetScriptingLOD;
			_marshalSetNavMeshPath = marshalSetNavMeshPath;
			_marshalSetMonoGUIContent = marshalSetMonoGUIContent;
			_marshalSetLightmapDataMono = marshalSetLightmapDataMono;
			_marshalSetMonoTreePrototype = marshalSetMonoTreePrototype;
			_marshalSetMonoDetailPrototype1 = marshalSetMonoDetailPrototype1;
			_marshalSetMonoDetailPrototype2 = marshalSetMonoDetailPrototype2;
			_marshalSetMonoSplatPrototype = marshalSetMonoSplatPrototype;
			_marshalSetScriptingCharacterInfo = marshalSetCharacterInfo;
			_marshalSetMonoAnimatorControllerParameter = marshalSetMonoAnimatorControllerParameter;
			_marshalCloudServiceConfig = marshalCloudServiceConfig;
			_marshalHumanDescription = marshalHumanDescription;
			_marshalNavMeshTriangulation = marshalNavMeshTriangulation;
		}
        
		/// <summary>
		/// Returns the native pointer of the AssetBundleCreateRequest behind handle so, or 0 when
		/// the handle resolves to null. The cast throws InvalidCastException if the handle names an
		/// object of another type.
		/// </summary>
		public int MarshalGetAssetBundleCreateRequestPtr(long so)
		{
            UnityEngine.AssetBundleCreateRequest obj = (UnityEngine.AssetBundleCreateRequest)GCHandledObjectStore.GCHandleToObject(so);
            if (obj != null)
            {
                return (int)obj.m_Ptr;
            }
			return 0;
		}
        
		/// <summary>
		/// Same pattern for Coroutine: returns its native pointer, or 0 for a null object.
		/// </summary>
		public int MarshallGetManagedCoroutinePtr(long so)
		{
            UnityEngine.Coroutine obj = (UnityEngine.Coroutine)GCHandledObjectStore.GCHandleToObject(so);
            if (obj != null)
            {
                return (int)obj.m_Ptr;
            }
			return 0;
		}
        
		/// <summary>
		/// Same pattern for WWW: returns its native pointer, or 0 for a null object.
		/// </summary>
		public int MarshallGetManagedWWWPtr(long so)
		{
            UnityEngine.WWW obj = (UnityEngine.WWW)GCHandledObjectStore.GCHandleToObject(so);
            if (obj != null)
            {
                return (int)obj.m_Ptr;
            }
			return 0;
		}
        
		/// <summary>
		/// Same pattern for CloudService: returns its native pointer, or 0 for a null object.
		/// </summary>
		public int MarshallGetManagedCloudServiceHandlerPtr(long so)
		{
            UnityEngine.Cloud.Service.CloudService obj = (UnityEngine.Cloud.Service.CloudService)GCHandledObjectStore.GCHandleToObject(so);
            if (obj != null)
            {
                return (int)obj.m_Ptr;
            }
			return 0;
		}
        
		/// <summary>
		/// Returns the stored wait time in seconds, or 0.0f when the handle resolves to null.
		/// </summary>
		public float MarshallGetManagedWaitForSecondsWait(long so)
		{
            UnityEngine.WaitForSeconds obj = (UnityEngine.WaitForSeconds)GCHandledObjectStore.GCHandleToObject(so);
            if (obj != null)
            {
                return obj.m_Seconds;
            }
			return 0.0f;
		}
        
		/// <summary>
		/// Sends an AnimationEvent to the native target in two callbacks: scalars, strings and
		/// object handles first, then the addresses of its two embedded structs. Both struct fields
		/// are pinned with fixed so their addresses stay valid during the calls. The pins end with
		/// the fixed blocks, so native code must copy the structs before the second callback
		/// returns.
		/// </summary>
		unsafe public void MarshalManagedMonoAnimationEvent(long so, long target)
		{
            UnityEngine.AnimationEvent obj = (UnityEngine.AnimationEvent)GCHandledObjectStore.GCHandleToObject(so);
            fixed (UnityEngine.AnimatorStateInfo* animatorStateInfoPtr = &obj.m_AnimatorStateInfo)
            {
            fixed (UnityEngine.AnimatorClipInfo* animatorClipInfoPtr = &obj.m_AnimatorClipInfo)
            {
				// Null strings are sent as empty strings. Object references go out as handles from
				// ObjectToGCHandle, and the event source enum goes out as its int value.
				_marshalSetMonoAnimationEvent1(target, obj.m_Time, obj.m_FunctionName == null ? "" : obj.m_FunctionName, obj.m_StringParameter == null ? "" : obj.m_StringParameter, GCHandledObjectStore.ObjectToGCHandle(obj.m_ObjectReferenceParameter), obj.m_FloatParameter, obj.m_IntParameter, obj.m_MessageOptions, (int)obj.m_Source, GCHandledObjectStore.ObjectToGCHandle(obj.m_StateSender));
				// The pinned pointers are widened to long to match the callback signature.
				_marshalSetMonoAnimationEvent2(target, (long)animatorStateInfoPtr, (long)animatorClipInfoPtr);
            }
            }
		}
        
		/// <summary>
		/// Sends the LOD's two floats and its renderer array wrapped in a PinnedArray, so native
		/// code gets a handle to the wrapper rather than to the array. MarshallNativeLODTo unwraps
		/// the same form with GCHandleToPinnedArrayObject.
		/// </summary>
		public void MarshallManagedScriptingLOD(long so, long target)
		{
            UnityEngine.LOD obj = (UnityEngine.LOD)GCHandledObjectStore.GCHandleToObject(so);
			_marshalSetScriptingLOD(target, obj.screenRelativeTransitionHeight, obj.fadeTransitionWidth, GCHandledObjectStore.ObjectToGCHandle(new PinnedArray(obj.renderers)));
		}
        
		/// <summary>
		/// Sends the path's native pointer widened to 64 bits and its corners wrapped in a
		/// PinnedArray, the same form MarshallNativeNavMashPathTo reads back.
		/// </summary>
		public void MarshallManagedMonoNavMeshPath(long so, long target)
		{
            UnityEngine.NavMeshPath obj = (UnityEngine.NavMeshPath)GCHandledObjectStore.GCHandleToObject(so);
			_marshalSetNavMeshPath(target, obj.m_Ptr.ToInt64(), GCHandledObjectStore.ObjectToGCHandle(new PinnedArray(obj.m_corners)));
		}
        
		/// <summary>
		/// Sends the text, the tooltip and a handle to the image. Nothing is sent when the handle
		/// resolves to null, so the target is left as it was.
		/// </summary>
		public void MarshallManagedMonoGUIContent(long so, long target)
		{
            UnityEngine.GUIContent obj = (UnityEngine.GUIContent)GCHandledObjectStore.GCHandleToObject(so);
            if (obj != null)
            {
				_marshalSetMonoGUIContent(target, obj.text, obj.tooltip, GCHandledObjectStore.ObjectToGCHandle(obj.image));
            }
		}
        
		/// <summary>
		/// Sends handles to the light and directional textures, and skips the callback for a null
		/// source.
		/// </summary>
		public void MarshallManagedLightmapDataMono(long so, long target)
		{
            UnityEngine.LightmapData obj = (UnityEngine.LightmapData)GCHandledObjectStore.GCHandleToObject(so);
            if (obj != null)
            {
				_marshalSetLightmapDataMono(target, GCHandledObjectStore.ObjectToGCHandle(obj.m_Light), GCHandledObjectStore.ObjectToGCHandle(obj.m_Dir));
            }
		}
        
		/// <summary>
		/// Sends a prefab handle and the bend factor, and skips the callback for a null source.
		/// </summary>
		public void MarshallManagedMonoTreePrototype(long so, long target)
		{
            UnityEngine.TreePrototype obj = (UnityEngine.TreePrototype)GCHandledObjectStore.GCHandleToObject(so);
            if (obj != null)
            {
				_marshalSetMonoTreePrototype(target, GCHandledObjectStore.ObjectToGCHandle(obj.prefab), obj.bendFactor);
            }
		}
        
		/// <summary>
		/// Splits the prototype across two callbacks: object handles and colors first, then sizes,
		/// noise, bend, the render mode as int and the mesh flag as 1 or 0. The reverse trip uses
		/// MarshallNativeMonoDetailPrototype1To and 2To with the same split.
		/// </summary>
		public void MarshallManagedMonoDetailPrototype(long so, long target)
		{
            UnityEngine.DetailPrototype obj = (UnityEngine.DetailPrototype)GCHandledObjectStore.GCHandleToObject(so);
            if (obj != null)
            {
            UnityEngine.Color healthyColor = obj.healthyColor;
            UnityEngine.Color dryColor = obj.dryColor;
			_marshalSetMonoDetailPrototype1(target, GCHandledObjectStore.ObjectToGCHandle(obj.prototype), GCHandledObjectStore.ObjectToGCHandle(obj.prototypeTexture), ToColorWrapper(healthyColor), ToColorWrapper(dryColor));
			_marshalSetMonoDetailPrototype2(target, obj.minWidth, obj.maxWidth, obj.minHeight, obj.maxHeight, obj.noiseSpread, obj.bendFactor, (int)obj.renderMode, obj.usePrototypeMesh ? 1 : 0);
            }
		}
        
		/// <summary>
		/// Flattens tileSize and tileOffset into four floats, x before y, in the argument order
		/// MarshallNativeMonoSplatPrototypeTo takes back.
		/// </summary>
		public void MarshallManagedMonoSplatPrototype(long so, long target)
		{
            UnityEngine.SplatPrototype obj = (UnityEngine.SplatPrototype)GCHandledObjectStore.GCHandleToObject(so);
            if (obj != null)
            {
				_marshalSetMonoSplatPrototype(target, GCHandledObjectStore.ObjectToGCHandle(obj.texture), GCHandledObjectStore.ObjectToGCHandle(obj.normalMap), obj.tileSize.x, obj.tileSize.y, obj.tileOffset.x, obj.tileOffset.y);
            }
		}
        
		/// <summary>
		/// Converts the uv and vert rects with ToRectWrapper and sends the style as int.
		/// MarshallNativeScriptingCharacterInfoTo rebuilds the value from the same fields.
		/// </summary>
		public void MarshallManagedScriptingCharacterInfo(long so, long target)
		{
            UnityEngine.CharacterInfo obj = (UnityEngine.CharacterInfo)GCHandledObjectStore.GCHandleToObject(so);
			_marshalSetScriptingCharacterInfo(target, obj.index, ToRectWrapper(obj.uv), ToRectWrapper(obj.vert), obj.width, obj.size, (int)obj.style, obj.flipped);
		}
        
		/// <summary>
		/// The callback takes the default int as a float, so a default of 3 is sent as 3.0f. The
		/// reverse method receives it as an int.
		/// </summary>
		public void MarshallManagedAnimatorControllerParameter(long so, long target)
		{
            UnityEngine.AnimatorControllerParameter obj = (UnityEngine.AnimatorControllerParameter)GCHandledObjectStore.GCHandleToObject(so);
			_marshalSetMonoAnimatorControllerParameter(target, obj.m_Name, (int)obj.m_Type, obj.m_DefaultFloat, (float)obj.m_DefaultInt, obj.m_DefaultBool);
		}
        
		/// <summary>
		/// Sends the count and the strings directly, and the retry timeout array as a handle from
		/// ArrayToGCHandle.
		/// </summary>
		public void MarshallManagedCloudServiceConfig(long so, long target)
		{
            UnityEngine.Cloud.Service.CloudServiceConfig obj = (UnityEngine.Cloud.Service.CloudServiceConfig)GCHandledObjectStore.GCHandleToObject(so);
			_marshalCloudServiceConfig(target, obj.maxNumberOfEventInGroup, obj.sessionHeaderName, obj.eventsHeaderName, obj.eventsEndPoint, GCHandledObjectStore.ArrayToGCHandle(obj.networkFailureRetryTimeoutInSec));
		}
        
		/// <summary>
		/// Sends the human and skeleton arrays as array handles, followed by the twist, stretch and
		/// feet spacing values in that order.
		/// </summary>
		public void MarshallManagedHumanDescription(long so, long target)
		{
            UnityEngine.HumanDescription obj = (UnityEngine.HumanDescription)GCHandledObjectStore.GCHandleToObject(so);
			_marshalHumanDescription(target, GCHandledObjectStore.ArrayToGCHandle(obj.human), GCHandledObjectStore.ArrayToGCHandle(obj.skeleton), obj.m_ArmTwist, obj.m_ForeArmTwist, obj.m_UpperLegTwist, obj.m_LegTwist, obj.m_ArmStretch, obj.m_LegStretch, obj.m_FeetSpacing);
		}
        
		/// <summary>
		/// Sends vertices, indices and areas as three separate array handles, the form
		/// MarshallNativeNavMeshTriangulation resolves.
		/// </summary>
		public void MarshalManagedNavMeshTriangulation(long so, long target)
		{
            UnityEngine.NavMeshTriangulation obj = (UnityEngine.NavMeshTriangulation)GCHandledObjectStore.GCHandleToObject(so);
			_marshalNavMeshTriangulation(target, GCHandledObjectStore.ArrayToGCHandle(obj.vertices), GCHandledObjectStore.ArrayToGCHandle(obj.indices), GCHandledObjectStore.ArrayToGCHandle(obj.areas));
		}
        
		/// <summary>
		/// Builds a new AnimationEvent from flattened native values and returns a GC handle to it.
		/// Object references arrive as handles and are resolved here. The two embedded structs are
		/// copied out of native memory with Marshal.PtrToStructure, so the event holds no reference
		/// to that memory afterwards.
		/// </summary>
		public long MarshallNativeMonoAnimationEventTo(float time, string functionName, string stringParameter, long objectReferenceParameter, float floatParameter, int intParameter, int messageOptions, int source, long stateSender, int animatorStateInfoPtr, int animatorClipInfoPtr)
		{
			UnityEngine.AnimationEvent t = new UnityEngine.AnimationEvent();
			t.m_Time = time;
			t.m_FunctionName = functionName;
			t.m_StringParameter = stringParameter;
			t.m_ObjectReferenceParameter = (UnityEngine.Object)GCHandledObjectStore.GCHandleToObject(objectReferenceParameter);
			t.m_FloatParameter = floatParameter;
			t.m_IntParameter = intParameter;
			t.m_MessageOptions = messageOptions;
			t.m_Source = (UnityEngine.AnimationEventSource)source;
			t.m_StateSender = (UnityEngine.AnimationState)GCHandledObjectStore.GCHandleToObject(stateSender);
			t.m_AnimatorStateInfo = (UnityEngine.AnimatorStateInfo)System.Runtime.InteropServices.Marshal.PtrToStructure(new IntPtr(animatorStateInfoPtr), typeof(UnityEngine.AnimatorStateInfo));
			t.m_AnimatorClipInfo = (UnityEngine.AnimatorClipInfo)System.Runtime.InteropServices.Marshal.PtrToStructure(new IntPtr(animatorClipInfoPtr), typeof(UnityEngine.AnimatorClipInfo));
			return GCHandledObjectStore.ObjectToGCHandle(t);
		}
        
		/// <summary>
		/// Fills the existing AssetBundleRequest behind dest with its native pointer, owning
		/// bundle, path and requested type. The path arrives as object and is cast to string, and
		/// TypeRegistry maps the type id to a Type. Nothing is written when dest resolves to null.
		/// </summary>
		public void MarshallNativeAssetBundleRequestTo(int ptr, long assetBundle, object path, int typeId, long dest)
		{
            UnityEngine.AssetBundleRequest obj = (UnityEngine.AssetBundleRequest)GCHandledObjectStore.GCHandleToObject(dest);
            if (obj != null)
            {
                obj.m_Ptr = new IntPtr(ptr);
                obj.m_AssetBundle = (UnityEngine.AssetBundle)GCHandledObjectStore.GCHandleToObject(assetBundle);
                obj.m_Path = (string)path;
				obj.m_Type = TypeRegistry.GetTypeFromTypeId(typeId);
            }
		}
        
		/// <summary>
		/// Builds a LOD value field by field and returns a handle to the boxed result. The
		/// renderers arrive as a PinnedArray handle, the form MarshallManagedScriptingLOD sends.
		/// </summary>
		public long MarshallNativeLODTo(float screenRelativeTransitionHeight, float fadeTransitionWidth, long renderers)
		{
            UnityEngine.LOD t;
			t.screenRelativeTransitionHeight = screenRelativeTransitionHeight;
			t.fadeTransitionWidth = fadeTransitionWidth;
			t.renderers = (UnityEngine.Renderer[])GCHandledObjectStore.GCHandleToPinnedArrayObject(renderers);
			return GCHandledObjectStore.ObjectToGCHandle(t);
		}
        
		/// <summary>
		/// Same steps as the asset bundle variant without the bundle: pointer, path and type
		/// resolved through TypeRegistry, skipped for a null dest.
		/// </summary>
		public void MarshallNativeResourceRequestTo(int ptr, object path, int typeId, long dest)
		{
            UnityEngine.ResourceRequest obj = (UnityEngine.ResourceRequest)GCHandledObjectStore.GCHandleToObject(dest);
            if (obj != null)
            {
                obj.m_Ptr = new IntPtr(ptr);
                obj.m_Path = (string)path;
				obj.m_Type = TypeRegistry.GetTypeFromTypeId(typeId);
            }
		}
        
		/// <summary>
		/// Sets the path's native pointer and its corners, which are unwrapped from a PinnedArray
		/// handle. Nothing is written for a null dest.
		/// </summary>
		public void MarshallNativeNavMashPathTo(int ptr, long corners, long dest)
		{
            UnityEngine.NavMeshPath obj = (UnityEngine.NavMeshPath)GCHandledObjectStore.GCHandleToObject(dest);
            if (obj != null)
            {
                obj.m_Ptr = new IntPtr(ptr);
                obj.m_corners = (UnityEngine.Vector3[])GCHandledObjectStore.GCHandleToPinnedArrayObject(corners);
            }
		}
        
		/// <summary>
		/// Only an AnimationState behind dest gets its pointer set; a handle to another type fails
		/// the cast.
		/// </summary>
		public void MarshallNativeVoidPtrTo(int ptr, long dest)
		{
            UnityEngine.AnimationState obj = (UnityEngine.AnimationState)GCHandledObjectStore.GCHandleToObject(dest);
            if (obj != null)
            {
                obj.m_Ptr = new IntPtr(ptr);
            }
		}
        
		/// <summary>
		/// Rebuilds the hit in place. The two handles become controller and collider, and the nine
		/// floats become point, normal and move direction in that order: px, py, pz of 1, 0, 2 give
		/// m_Point (1, 0, 2).
		/// </summary>
		public void MarshallNativeControllerColliderHitTo(long controller, long collider, float px, float py, float pz, float nx, float ny, float nz, float mdx, float mdy, float mdz, float motionLength, int push, long dest)
		{
            UnityEngine.ControllerColliderHit obj = (UnityEngine.ControllerColliderHit)GCHandledObjectStore.GCHandleToObject(dest);
            if (obj != null)
            {
                obj.m_Controller = (UnityEngine.CharacterController)GCHandledObjectStore.GCHandleToObject(controller);
                obj.m_Collider = (UnityEngine.Collider)GCHandledObjectStore.GCHandleToObject(collider);
                obj.m_Point = new UnityEngine.Vector3(px, py, pz);
                obj.m_Normal = new UnityEngine.Vector3(nx, ny, nz);
                obj.m_MoveDirection = new UnityEngine.Vector3(mdx, mdy, mdz);
                obj.m_MoveLength = motionLength;
                obj.m_Push = push;
            }
		}
        
		/// <summary>
		/// Stores the native pointer in the AsyncOperation behind dest, or does nothing when it
		/// resolves to null.
		/// </summary>
		public void MarshallNativeAsyncOperationPtrTo(int ptr, long dest)
		{
            UnityEngine.AsyncOperation obj = (UnityEngine.AsyncOperation)GCHandledObjectStore.GCHandleToObject(dest);
            if (obj != null)
            {
                obj.m_Ptr = new IntPtr(ptr);
            }
		}
        
		/// <summary>
		/// Resolves the prefab handle and stores it with the bend factor in the existing
		/// TreePrototype. Nothing is written for a null dest.
		/// </summary>
		public void MarshallNativeMonoTreePrototypeTo(long prefab, float bendFactor, long dest)
		{
            UnityEngine.TreePrototype obj = (UnityEngine.TreePrototype)GCHandledObjectStore.GCHandleToObject(dest);
            if (obj != null)
            {
                obj.m_Prefab = (UnityEngine.GameObject)GCHandledObjectStore.GCHandleToObject(prefab);
                obj.m_BendFactor = bendFactor;
            }
		}
        
		/// <summary>
		/// Builds a WebCamDevice value from a name passed as object and its raw flags, and returns
		/// a handle to the boxed value.
		/// </summary>
		public long MarshallNativeMonoWebCamDeviceTo(object name, int flags)
		{
            UnityEngine.WebCamDevice t;
            t.m_Name = (string)name;
            t.m_Flags = flags;
			return GCHandledObjectStore.ObjectToGCHandle(t);
		}
        
		/// <summary>
		/// Fills the existing Collision behind dest. The velocity comes first in the arguments but
		/// the fields are independent, so the assignment order does not matter. Contacts arrive as
		/// a PinnedArray handle.
		/// </summary>
		public void MarshallNativeMonoCollisionTo(float rvx, float rvy, float rvz, float ix, float iy, float iz, long rigidbody, long collder, long contacts, long dest)
		{
            UnityEngine.Collision obj = (UnityEngine.Collision)GCHandledObjectStore.GCHandleToObject(dest);
            if (obj != null)
            {
                obj.m_Impulse = new UnityEngine.Vector3(ix, iy, iz);
                obj.m_RelativeVelocity = new UnityEngine.Vector3(rvx, rvy, rvz);
                obj.m_Rigidbody = (UnityEngine.Rigidbody)GCHandledObjectStore.GCHandleToObject(rigidbody);
                obj.m_Collider = (UnityEngine.Collider)GCHandledObjectStore.GCHandleToObject(collder);
                obj.m_Contacts = (UnityEngine.ContactPoint[])GCHandledObjectStore.GCHandleToPinnedArrayObject(contacts);
            }
		}
        
		/// <summary>
		/// Resolves the two texture handles into the existing LightmapData, mirroring
		/// MarshallManagedLightmapDataMono.
		/// </summary>
		public void MarshallNativeLightmapDataMonoTo(long light, long dir, long dest)
		{
            UnityEngine.LightmapData obj = (UnityEngine.LightmapData)GCHandledObjectStore.GCHandleToObject(dest);
            if (obj != null)
            {
                obj.m_Light = (UnityEngine.Texture2D)GCHandledObjectStore.GCHandleToObject(light);
                obj.m_Dir = (UnityEngine.Texture2D)GCHandledObjectStore.GCHandleToObject(dir);
            }
		}
        
		/// <summary>
		/// First half of the DetailPrototype trip back. Object handles are resolved, and each color
		/// arrives as four floats in R, G, B, A order.
		/// </summary>
		public void MarshallNativeMonoDetailPrototype1To(long prototype, long prototypeTexture, float healthyColorR, float healthyColorG, float healthyColorB, float healthyColorA, float dryColorR, float dryColorG, float dryColorB, float dryColorA, long dest)
		{
            UnityEngine.DetailPrototype obj = (UnityEngine.DetailPrototype)GCHandledObjectStore.GCHandleToObject(dest);
            if (obj != null)
            {
                obj.prototype = (UnityEngine.GameObject)GCHandledObjectStore.GCHandleToObject(prototype);
                obj.prototypeTexture = (UnityEngine.Texture2D)GCHandledObjectStore.GCHandleToObject(prototypeTexture);
                obj.healthyColor = new UnityEngine.Color(healthyColorR, healthyColorG, healthyColorB, healthyColorA);
                obj.dryColor = new UnityEngine.Color(dryColorR, dryColorG, dryColorB, dryColorA);
            }
		}
        
		/// <summary>
		/// Second half. Any nonzero usePrototypeMesh reads as true, so 1 and 2 both give true and
		/// only 0 gives false. The render mode int is cast directly to DetailRenderMode.
		/// </summary>
		public void MarshallNativeMonoDetailPrototype2To(float minWidth, float maxWidth, float minHeight, float maxHeight, float noiseSpread, float bendFactor, int renderMode, int usePrototypeMesh, long dest)
		{
            UnityEngine.DetailPrototype obj = (UnityEngine.DetailPrototype)GCHandledObjectStore.GCHandleToObject(dest);
            if (obj != null)
            {
                obj.minWidth = minWidth;
                obj.maxWidth = maxWidth;
                obj.minHeight = minHeight;
                obj.maxHeight = maxHeight;
                obj.noiseSpread = noiseSpread;
                obj.bendFactor = bendFactor;
                obj.renderMode = (UnityEngine.DetailRenderMode)renderMode;
                obj.usePrototypeMesh = !(usePrototypeMesh == 0);
            }
		}
        
		/// <summary>
		/// Reassembles the two Vector2 values from four floats, x then y, the order
		/// MarshallManagedMonoSplatPrototype sends.
		/// </summary>
		public void MarshallNativeMonoSplatPrototypeTo(long texture, long normalMap, float tileSizeX, float tileSizeY, float tileOffsetX, float tileOffsetY, long dest)
		{
            UnityEngine.SplatPrototype obj = (UnityEngine.SplatPrototype)GCHandledObjectStore.GCHandleToObject(dest);
            if (obj != null)
            {
                obj.texture = (UnityEngine.Texture2D)GCHandledObjectStore.GCHandleToObject(texture);
                obj.normalMap = (UnityEngine.Texture2D)GCHandledObjectStore.GCHandleToObject(normalMap);
                obj.tileSize = new UnityEngine.Vector2(tileSizeX, tileSizeY);
                obj.tileOffset = new UnityEngine.Vector2(tileOffsetX, tileOffsetY);
            }
		}
        
		/// <summary>
		/// Resolves the three arrays with plain GCHandleToObject, matching the ArrayToGCHandle form
		/// the outbound method sends. Returns a new handle to the updated value, which carries the
		/// result.
		/// </summary>
		public long MarshallNativeNavMeshTriangulation(long vertices, long indices, long areas, long dest)
		{
			UnityEngine.NavMeshTriangulation obj = (UnityEngine.NavMeshTriangulation)GCHandledObjectStore.GCHandleToObject(dest);
			obj.vertices = (UnityEngine.Vector3[])GCHandledObjectStore.GCHandleToObject(vertices);
			obj.indices = (int[])GCHandledObjectStore.GCHandleToObject(indices);
			obj.areas = (int[])GCHandledObjectStore.GCHandleToObject(areas);
			return GCHandledObjectStore.ObjectToGCHandle(obj);
		}
        
		/// <summary>
		/// Fills the existing Collision2D with the enabled flag, resolved rigidbody and collider,
		/// contacts from a PinnedArray handle, and a velocity built from two floats.
		/// </summary>
		public void MarshallNativeCollision2DTo(bool enabled, long rigidbody, long collider, long contacts, float relVelocityX, float relVelocityY, long dest)
		{
            UnityEngine.Collision2D obj = (UnityEngine.Collision2D)GCHandledObjectStore.GCHandleToObject(dest);
            if (obj != null)
            {
                obj.m_Enabled = enabled;
                obj.m_Rigidbody = (UnityEngine.Rigidbody2D)GCHandledObjectStore.GCHandleToObject(rigidbody);
                obj.m_Collider = (UnityEngine.Collider2D)GCHandledObjectStore.GCHandleToObject(collider);
                obj.m_Contacts = (UnityEngine.ContactPoint2D[])GCHandledObjectStore.GCHandleToPinnedArrayObject(contacts);
                obj.m_RelativeVelocity = new UnityEngine.Vector2(relVelocityX, relVelocityY);
            }
		}
        
		/// <summary>
		/// Builds a ContactPoint2D value from point and normal floats and two collider handles, and
		/// returns a handle to the boxed value.
		/// </summary>
		public long MarshallNativeContactPoint2DTo(float px, float py, float nx, float ny, long collider, long otherCollider)
		{
            UnityEngine.ContactPoint2D t;
            t.m_Point = new UnityEngine.Vector2(px, py);
            t.m_Normal = new UnityEngine.Vector2(nx, ny);
            t.m_Collider = (UnityEngine.Collider2D)GCHandledObjectStore.GCHandleToObject(collider);
            t.m_OtherCollider = (UnityEngine.Collider2D)GCHandledObjectStore.GCHandleToObject(otherCollider);
			return GCHandledObjectStore.ObjectToGCHandle(t);
		}
        
		/// <summary>
		/// Rebuilds CharacterInfo with ToUnityEngineRect for both rects and casts the style int to
		/// FontStyle, reversing MarshallManagedScriptingCharacterInfo.
		/// </summary>
		public long MarshallNativeScriptingCharacterInfoTo(int index, BridgeInterface.RectWrapper uv, BridgeInterface.RectWrapper vert, float width, int size, int style, bool flipped)
		{
            UnityEngine.CharacterInfo t = new UnityEngine.CharacterInfo();
            t.index = index;
            t.uv = ToUnityEngineRect(uv);
            t.vert = ToUnityEngineRect(vert);
            t.width = width;
            t.size = size;
            t.style = (UnityEngine.FontStyle)style;
            t.flipped = flipped;
			return GCHandledObjectStore.ObjectToGCHandle(t);
		}
        
		/// <summary>
		/// Builds a new AnimatorControllerParameter with the type int cast to its enum, and returns
		/// a handle to it.
		/// </summary>
		public long MarshallNativeMonoAnimatorControllerParameterTo(string name, int type, float defaultFloat, int defaultInt, bool defaultBool)
		{
            UnityEngine.AnimatorControllerParameter t = new UnityEngine.AnimatorControllerParameter();
            t.m_Name = name;
            t.m_Type = (UnityEngine.AnimatorControllerParameterType)type;
            t.m_DefaultFloat = defaultFloat;
            t.m_DefaultInt = defaultInt;
            t.m_DefaultBool = defaultBool;
			return GCHandledObjectStore.ObjectToGCHandle(t);
		}
        
		/// <summary>
		/// Builds a ReflectionProbeBlendInfo from a probe handle and a weight, and returns a handle
		/// to the boxed value.
		/// </summary>
		public long MarshallNativeMonoReflectionProbeBlendInfoTo(long probe, float weight)
		{
            UnityEngine.Rendering.ReflectionProbeBlendInfo t = new UnityEngine.Rendering.ReflectionProbeBlendInfo();
            t.probe = (UnityEngine.ReflectionProbe)GCHandledObjectStore.GCHandleToObject(probe);
            t.weight = weight;
			return GCHandledObjectStore.ObjectToGCHandle(t);
		}
	}
}
#pragma warning restore 1591
