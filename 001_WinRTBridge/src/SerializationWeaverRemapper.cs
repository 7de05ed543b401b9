/*
 * Maps an old Unity object to its replacement by passing the object's instance ID to a native
 * function and resolving the returned handle.
 */
namespace WinRTBridge
{
	using UnityEngine;
	using UnityEngine.Serialization;

	class SerializationWeaverRemapper : IPPtrRemapper
	{
		private SerializationWeaverRemapper_GetScriptingWrapper remapper;

		internal bool canExecuteSerializationCallbacks = false;

		public SerializationWeaverRemapper(SerializationWeaverRemapper_GetScriptingWrapper serializationRemapper_Remapper)
		{
			remapper = serializationRemapper_Remapper;
		}

		public object GetNewInstanceToReplaceOldInstance(object value)
		{
			Object unityObject = value as Object;
			// Values that are null, or are not a UnityEngine.Object, map to null.
			if (unityObject != null)
				return GCHandledObjectStore.GCHandleToObject(remapper(unityObject.m_InstanceID));
			else
				return null;
		}

		public bool CanExecuteSerializationCallbacks()
		{
			return canExecuteSerializationCallbacks;
		}
	}
}
