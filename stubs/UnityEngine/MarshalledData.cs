// Stand-in for the engine's data types that the bridge copies between the player and managed code:
// plain fields, as the bridge reads and writes them.
using System;

namespace UnityEngine
{
    public enum AnimationEventSource { }
    public enum DetailRenderMode { }
    public enum FontStyle { }
    public enum AnimatorControllerParameterType { }

    /// <summary>
    /// Both structs are empty in this stub, while Unity's AnimatorStateInfo and AnimatorClipInfo
    /// expose data such as normalizedTime, and the clip with its weight.
    /// </summary>
    public struct AnimatorStateInfo { }
    public struct AnimatorClipInfo { }

    public class AnimationEvent
    {
        public float m_Time;
        public string m_FunctionName;
        public string m_StringParameter;
        public Object m_ObjectReferenceParameter;
        public float m_FloatParameter;
        public int m_IntParameter;
        public int m_MessageOptions;
        public AnimationEventSource m_Source;
        public AnimationState m_StateSender;
        public AnimatorStateInfo m_AnimatorStateInfo;
        public AnimatorClipInfo m_AnimatorClipInfo;
    }

    public struct LOD
    {
        public float screenRelativeTransitionHeight;
        public float fadeTransitionWidth;
        public Renderer[] renderers;
    }

    public class LightmapData
    {
        public Texture2D m_Light;
        public Texture2D m_Dir;
    }

    public class TreePrototype
    {
        public GameObject m_Prefab;
        public float m_BendFactor;
        /// <summary>
        /// Both properties are read-only in this stub, while Unity's TreePrototype also lets prefab
        /// and bendFactor be set.
        /// </summary>
        public GameObject prefab { get { return m_Prefab; } }
        public float bendFactor { get { return m_BendFactor; } }
    }

    public class DetailPrototype
    {
        public GameObject prototype;
        public Texture2D prototypeTexture;
        public Color healthyColor, dryColor;
        public float minWidth, maxWidth, minHeight, maxHeight, noiseSpread, bendFactor;
        public DetailRenderMode renderMode;
        public bool usePrototypeMesh;
    }

    public class SplatPrototype
    {
        public Texture2D texture;
        public Texture2D normalMap;
        public Vector2 tileSize, tileOffset;
    }

    public struct CharacterInfo
    {
        public int index;
        public Rect uv, vert;
        public float width;
        public int size;
        public FontStyle style;
        public bool flipped;
    }

    public class AnimatorControllerParameter
    {
        public string m_Name;
        public AnimatorControllerParameterType m_Type;
        public float m_DefaultFloat;
        public int m_DefaultInt;
        public bool m_DefaultBool;
    }

    public struct HumanBone { }
    public struct SkeletonBone { }

    public struct HumanDescription
    {
        public HumanBone[] human;
        public SkeletonBone[] skeleton;
        public float m_ArmTwist, m_ForeArmTwist, m_UpperLegTwist, m_LegTwist, m_ArmStretch, m_LegStretch, m_FeetSpacing;
    }

    public struct NavMeshTriangulation
    {
        public Vector3[] vertices;
        public int[] indices;
        public int[] areas;
    }

    public class ControllerColliderHit
    {
        public CharacterController m_Controller;
        public Collider m_Collider;
        public Vector3 m_Point, m_Normal, m_MoveDirection;
        public float m_MoveLength;
        public int m_Push;
    }

    public struct WebCamDevice
    {
        public string m_Name;
        public int m_Flags;
    }

    /// <summary>
    /// Empty in this stub, unlike Unity's ContactPoint, which gives the contact's point, its normal
    /// and both colliders.
    /// </summary>
    public struct ContactPoint { }

    public class Collision
    {
        public Vector3 m_Impulse, m_RelativeVelocity;
        public Rigidbody m_Rigidbody;
        public Collider m_Collider;
        public ContactPoint[] m_Contacts;
    }

    public struct ContactPoint2D
    {
        public Vector2 m_Point, m_Normal;
        public Collider2D m_Collider, m_OtherCollider;
    }

    public class Collision2D
    {
        public bool m_Enabled;
        public Rigidbody2D m_Rigidbody;
        public Collider2D m_Collider;
        public ContactPoint2D[] m_Contacts;
        public Vector2 m_RelativeVelocity;
    }
}

namespace UnityEngine.Rendering
{
    public struct ReflectionProbeBlendInfo
    {
        public ReflectionProbe probe;
        public float weight;
    }
}

namespace UnityEngine.Cloud.Service
{
    public class CloudServiceConfig
    {
        public int maxNumberOfEventInGroup;
        public string sessionHeaderName, eventsHeaderName, eventsEndPoint;
        public int[] networkFailureRetryTimeoutInSec;
    }
}
