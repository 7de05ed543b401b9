// Stand-in for the engine's classes that wrap a native object: each keeps the native pointer (m_Ptr)
// the player hands it, and the request classes the values the player fills in.
using System;

namespace UnityEngine
{
    public class RectOffset { public IntPtr m_Ptr; }
    public class AnimationState { public IntPtr m_Ptr; }
    /// <summary>
    /// Only a pointer holder here, with none of the keys or Evaluate that Unity's AnimationCurve
    /// offers.
    /// </summary>
    public class AnimationCurve { public IntPtr m_Ptr; }
    public class Coroutine { public IntPtr m_Ptr; }
    public class Event { public IntPtr m_Ptr; }
    public class Gradient { public IntPtr m_Ptr; }
    public class MaterialPropertyBlock { public IntPtr m_Ptr; }
    public class GUIStyleState { public IntPtr m_Ptr; }
    public class GUIStyle { public IntPtr m_Ptr; }
    public class ComputeBuffer { public IntPtr m_Ptr; }
    public class WWW { public IntPtr m_Ptr; }
    public class TouchScreenKeyboard { public IntPtr m_Ptr; }
    public class TextGenerator { public IntPtr m_Ptr; }
    public class CullingGroup { public IntPtr m_Ptr; }

    public class NavMeshPath
    {
        public IntPtr m_Ptr;
        public Vector3[] m_corners;
    }

    public class AsyncOperation { public IntPtr m_Ptr; }
    public class AssetBundleCreateRequest : AsyncOperation { }

    public class AssetBundleRequest : AsyncOperation
    {
        public AssetBundle m_AssetBundle;
        public string m_Path;
        public Type m_Type;
    }

    public class ResourceRequest : AsyncOperation
    {
        public string m_Path;
        public Type m_Type;
    }

    /// <summary>
    /// Only a public field here, while Unity's WaitForSeconds takes its delay through its
    /// constructor.
    /// </summary>
    public class WaitForSeconds { public float m_Seconds; }
}

namespace UnityEngine.Rendering
{
    public class CommandBuffer { public IntPtr m_Ptr; }
}

namespace UnityEngine.Cloud.Service
{
    public class CloudService { public IntPtr m_Ptr; }
}

namespace UnityEngine.Networking
{
    public class ConnectionSimulatorConfig { public IntPtr m_Ptr; }
    public class ConnectionConfigInternal { public IntPtr m_Ptr; }
    public class HostTopologyInternal { public IntPtr m_Ptr; }
    public class GlobalConfigInternal { public IntPtr m_Ptr; }
}

namespace UnityEngine.Experimental.Director
{
    public class Playable { public IntPtr m_Ptr; }
    public class AnimationPlayable : Playable { }
    public class AnimationMixerPlayable : AnimationPlayable { }
    public class AnimationClipPlayable : AnimationPlayable { }
    public class AnimatorControllerPlayable : AnimationPlayable { }
}
