// Stand-in for the engine player's bridge contracts (BridgeInterface): the interfaces the managed bridge
// implements for the player, and the delegates and structs that cross between them.
namespace BridgeInterface
{
    public interface IBridge
    {
        IExceptionHandling ExceptionHandling { get; }
        IGCHandles GCHandles { get; }
        IMarshalling Marshalling { get; }
        IMethodTools MethodTools { get; }
        IObjectInstantiation ObjectInstantiation { get; }
        ITypeInformation TypeInformation { get; }
        IUnityEngineObjectTools UnityEngineObjectTools { get; }
        IUtils Utils { get; }
        IGCHandledObjects GCHandledObjects { get; }
        IArrayTools ArrayTools { get; }
        IScriptingPinnedArray CreateArrayFromNativeArray(object[] objs);
        void SetupSerializationReader(int align, int read, int readPPtr, int readGUIStyle, int readRectOffset, int readAnimationCurve, int readGradient);
        void SetupSerializationWriter(int align, int write, int writePPtr, int writeGUIStyle, int writeRectOffset, int writeAnimationCurve, int writeGradient);
        void SetupSerializationRemapper(int remapper);
    }

    public delegate void ExceptionHandler(long exceptionHandle, string message);

    public struct ExceptionDescription
    {
        public string condition;
        public string strippedStacktrace;
        public string stacktrace;
        public int errorNum;
        public string file;
        public int line;
    }

    public interface IExceptionHandling
    {
        void SetupExceptionHandler(ExceptionHandler handler);
        void RaiseException(int exceptionType, string exceptionMessage);
        ExceptionDescription GetExceptionDescription(long handleId);
    }

    public interface IGCHandles
    {
        int Create(object objWrapper);
        int CreateWeak(object objWrapper);
        void Release(int handle);
        object GetObject(int handle);
        int CreateGC(long objWrapper);
        int CreateWeakGC(long objWrapper);
        long GetObjectGC(int handle);
    }

    public interface IGCHandledObjects
    {
        long GetPointerToReferences(int blockId);
        bool ConvertObjectToBool(long handleId);
        int ConvertObjectToInt(long handleId);
        int BlockCount { get; }
        void FreeHandles();
        int AllocatedObjectCount { get; }
        void ValidateBlocks();
        void ValidateObject(long handleId, int blockId, int handleIdInBlock, int referenceCount, int ptrToReferences);
        void FreeAllBlocks(bool checkForLeaks);
    }

    public interface IScriptingPinnedArray
    {
        long Ptr { get; }
        void SetValue(int index, object value);
        object GetValue(int index);
        int Length { get; }
        object ArrayObject { get; }
    }

    public interface IArrayTools
    {
        void SetArrayValue(long arrayObject, int index, long value);
        long GetArrayValue(long arrayObject, int index);
        void SetArrayStringValue(long arrayObject, int index, object value);
        object GetArrayStringValue(long arrayObject, int index);
        void SetArrayTypeValue(long arrayObject, int index, int typeId);
        int GetArrayTypeValue(long arrayObject, int index);
        int GetArrayLength(long arrayObject);
        object GetArrayObject(long arrayObject);
        long GetArrayPointerToElement(long arrayObject);
    }

    public interface IObjectInstantiation
    {
        long CreateArray(int typeId, int size);
        long CreateArray2D(int typeId, int size1, int size2);
        long CreateArray3D(int typeId, int size1, int size2, int size3);
    }

    public interface ITypeInformation
    {
        long CastScriptingObjectToScriptingArray(long objectWrapper);
        int MakeArrayType(int typeId, int rank);
        long CastObjectToArray(long objectHandle);
    }

    /// <summary>Named by the component's public TypeInformation class only.</summary>
    public sealed class AppCallbackItemStub { }

    public interface IMarshalling
    {
        void MarshalNativePtrIntoFirstField(object instance, int ptr);
        int MarshalFirstFieldIntoNativePtr(object instance);
        void MarshalNativePtrIntoFirstFieldGC(long instance, int ptr);
        int MarshalFirstFieldIntoNativePtrGC(long instance);
        int GetMarshalFirstFieldIntoNativePtrDelegatePtr();
        int GetMarshalNativePtrIntoFirstFieldDelegatePtr();
        void SetupMarshalCallbacks(MarshallNativeMonoAnimationEvent1 marshalSetMonoAnimationEvent1, MarshallNativeMonoAnimationEvent2 marshalSetMonoAnimationEvent2, MarshalSetScriptingLOD marshalSetScriptingLOD, MarshalSetNavMeshPath marshalSetNavMeshPath, MarshalSetMonoGUIContent marshalSetMonoGUIContent, MarshalSetLightmapDataMono marshalSetLightmapDataMono, MarshalSetMonoTreePrototype marshalSetMonoTreePrototype, MarshalSetMonoDetailPrototype1 marshalSetMonoDetailPrototype1, MarshalSetMonoDetailPrototype2 marshalSetMonoDetailPrototype2, MarshalSetMonoSplatPrototype marshalSetMonoSplatPrototype, MarshalSetScriptingCharacterInfo marshalSetCharacterInfo, MarshalSetMonoAnimatorControllerParameter marshalSetMonoAnimatorControllerParameter, MarshalCloudServiceConfig marshalCloudServiceConfig, MarshalHumanDescription marshalHumanDescription, MarshalNavMeshTriangulation marshalNavMeshTriangulation);
        int MarshalGetAssetBundleCreateRequestPtr(long so);
        int MarshallGetManagedCoroutinePtr(long so);
        int MarshallGetManagedWWWPtr(long so);
        int MarshallGetManagedCloudServiceHandlerPtr(long so);
        float MarshallGetManagedWaitForSecondsWait(long so);
        void MarshalManagedMonoAnimationEvent(long so, long target);
        void MarshallManagedScriptingLOD(long so, long target);
        void MarshallManagedMonoNavMeshPath(long so, long target);
        void MarshallManagedMonoGUIContent(long so, long target);
        void MarshallManagedLightmapDataMono(long so, long target);
        void MarshallManagedMonoTreePrototype(long so, long target);
        void MarshallManagedMonoDetailPrototype(long so, long target);
        void MarshallManagedMonoSplatPrototype(long so, long target);
        void MarshallManagedScriptingCharacterInfo(long so, long target);
        void MarshallManagedAnimatorControllerParameter(long so, long target);
        void MarshallManagedCloudServiceConfig(long so, long target);
        void MarshallManagedHumanDescription(long so, long target);
        void MarshalManagedNavMeshTriangulation(long so, long target);
        long MarshallNativeMonoAnimationEventTo(float time, string functionName, string stringParameter, long objectReferenceParameter, float floatParameter, int intParameter, int messageOptions, int source, long stateSender, int animatorStateInfoPtr, int animatorClipInfoPtr);
        void MarshallNativeAssetBundleRequestTo(int ptr, long assetBundle, object path, int typeId, long dest);
        long MarshallNativeLODTo(float screenRelativeTransitionHeight, float fadeTransitionWidth, long renderers);
        void MarshallNativeResourceRequestTo(int ptr, object path, int typeId, long dest);
        void MarshallNativeNavMashPathTo(int ptr, long corners, long dest);
        void MarshallNativeVoidPtrTo(int ptr, long dest);
        void MarshallNativeControllerColliderHitTo(long controller, long collider, float px, float py, float pz, float nx, float ny, float nz, float mdx, float mdy, float mdz, float motionLength, int push, long dest);
        void MarshallNativeAsyncOperationPtrTo(int ptr, long dest);
        void MarshallNativeMonoTreePrototypeTo(long prefab, float bendFactor, long dest);
        long MarshallNativeMonoWebCamDeviceTo(object name, int flags);
        void MarshallNativeMonoCollisionTo(float rvx, float rvy, float rvz, float ix, float iy, float iz, long rigidbody, long collder, long contacts, long dest);
        void MarshallNativeLightmapDataMonoTo(long light, long dir, long dest);
        void MarshallNativeMonoDetailPrototype1To(long prototype, long prototypeTexture, float healthyColorR, float healthyColorG, float healthyColorB, float healthyColorA, float dryColorR, float dryColorG, float dryColorB, float dryColorA, long dest);
        void MarshallNativeMonoDetailPrototype2To(float minWidth, float maxWidth, float minHeight, float maxHeight, float noiseSpread, float bendFactor, int renderMode, int usePrototypeMesh, long dest);
        void MarshallNativeMonoSplatPrototypeTo(long texture, long normalMap, float tileSizeX, float tileSizeY, float tileOffsetX, float tileOffsetY, long dest);
        long MarshallNativeNavMeshTriangulation(long vertices, long indices, long areas, long dest);
        void MarshallNativeCollision2DTo(bool enabled, long rigidbody, long collider, long contacts, float relVelocityX, float relVelocityY, long dest);
        long MarshallNativeContactPoint2DTo(float px, float py, float nx, float ny, long collider, long otherCollider);
        long MarshallNativeScriptingCharacterInfoTo(int index, RectWrapper uv, RectWrapper vert, float width, int size, int style, bool flipped);
        long MarshallNativeMonoAnimatorControllerParameterTo(string name, int type, float defaultFloat, int defaultInt, bool defaultBool);
        long MarshallNativeMonoReflectionProbeBlendInfoTo(long probe, float weight);
    }

    public interface IMethodTools
    {
        void InitializeFunctionTable(int table);
    }

    public interface IUnityEngineObjectTools
    {
        int ScriptingObjectGetReferenceDataCachedPtr(object objectWrapper);
        void ScriptingObjectSetReferenceDataCachedPtr(object objectWrapper, int cachedPtr);
        int ScriptingObjectGetReferenceDataInstanceID(object objectWrapper);
        void ScriptingObjectSetReferenceDataInstanceID(object objectWrapper, int instanceID);
        int ScriptingObjectGetReferenceDataCachedPtrGC(long objectWrapper);
        void ScriptingObjectSetReferenceDataCachedPtrGC(long objectWrapper, int cachedPtr);
        int ScriptingObjectGetReferenceDataInstanceIDGC(long objectWrapper);
        void ScriptingObjectSetReferenceDataInstanceIDGC(long objectWrapper, int instanceID);
    }

    public delegate void ScriptingGUIContentToTempNativeDelegate(string text, string tooltip, object image);
    public delegate void ScriptingGUIContentToTempNativeDelegateGC(string text, string tooltip, long image);

    public interface IUtils
    {
        int LoadAssemblies(string assemblies);
        string LoadAssembliesError { get; }
        void SetupDelegates();
        bool IsPlatformInvokeSupported();
        void ScriptingGUIContentToTempNative(object content, ScriptingGUIContentToTempNativeDelegate callback);
        void ScriptingGUIContentToTempNativeGC(long content, ScriptingGUIContentToTempNativeDelegateGC callback);
        bool CompareObjects(long a, long b);
        int GCMaxGeneration();
        void GCCollect(int maxGeneration);
        long GCGetTotalMemory(bool forceFullCollection);
        bool CanExecuteSerializationCallbacks { set; }
    }

    /// <summary>Implemented by the bridge's assembly loader; the player asks nothing of it.</summary>
    public interface IAssemblyProviderClass { }

    public struct RectWrapper
    {
        public float m_XMin;
        public float m_YMin;
        public float m_Width;
        public float m_Height;
    }

    public struct ColorWrapper
    {
        public float r;
        public float g;
        public float b;
        public float a;
    }

    public delegate void MarshallNativeMonoAnimationEvent1(long target, float time, string functionName, string stringParameter, long objectReferenceParameter, float floatParameter, int intParameter, int messageOptions, int source, long stateSender);
    public delegate void MarshallNativeMonoAnimationEvent2(long target, long animatorStateInfo, long animatorClipInfo);
    public delegate void MarshalSetScriptingLOD(long target, float screenRelativeTransitionHeight, float fadeTransitionWidth, long renderers);
    public delegate void MarshalSetNavMeshPath(long target, long ptr, long corners);
    public delegate void MarshalSetMonoGUIContent(long target, string text, string tooltip, long image);
    public delegate void MarshalSetLightmapDataMono(long target, long light, long dir);
    public delegate void MarshalSetMonoTreePrototype(long target, long prefab, float bendFactor);
    public delegate void MarshalSetMonoDetailPrototype1(long target, long prototype, long prototypeTexture, ColorWrapper healthyColor, ColorWrapper dryColor);
    public delegate void MarshalSetMonoDetailPrototype2(long target, float minWidth, float maxWidth, float minHeight, float maxHeight, float noiseSpread, float bendFactor, int renderMode, int usePrototypeMesh);
    public delegate void MarshalSetMonoSplatPrototype(long target, long texture, long normalMap, float tileSizeX, float tileSizeY, float tileOffsetX, float tileOffsetY);
    public delegate void MarshalSetScriptingCharacterInfo(long target, int index, RectWrapper uv, RectWrapper vert, float width, int size, int style, bool flipped);
    public delegate void MarshalSetMonoAnimatorControllerParameter(long target, string name, int type, float defaultFloat, float defaultInt, bool defaultBool);
    public delegate void MarshalCloudServiceConfig(long target, int maxNumberOfEventInGroup, string sessionHeaderName, string eventsHeaderName, string eventsEndPoint, long networkFailureRetryTimeoutInSec);
    public delegate void MarshalHumanDescription(long target, long human, long skeleton, float armTwist, float foreArmTwist, float upperLegTwist, float legTwist, float armStretch, float legStretch, float feetSpacing);
    public delegate void MarshalNavMeshTriangulation(long target, long vertices, long indices, long areas);
}
