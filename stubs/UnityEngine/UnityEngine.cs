// Stand-in for the engine's core types that the parts name: engine objects keep the native pointer and
// instance id the player gives them; the values are plain data.
using System;

namespace UnityEngine
{
    public class Object
    {
        public IntPtr m_CachedPtr;
        public int m_InstanceID;
    }

    public class GameObject : Object { }
    public class Texture2D : Object { }
    public class Renderer : Object { }
    public class Collider : Object { }
    public class Collider2D : Object { }
    public class Rigidbody : Object { }
    public class Rigidbody2D : Object { }
    public class CharacterController : Collider { }
    public class ReflectionProbe : Object { }
    public class AssetBundle : Object { }

    public class MonoBehaviour : Object
    {
        /// <summary>What the engine reports exceptions from its fast calls to.</summary>
        public static Action<Exception> FastCallExceptionHandler { get; private set; }

        public static void SetupFastCallExceptionHandler(Action<Exception> handler)
        {
            FastCallExceptionHandler = handler;
        }
    }

    public class UnityException : Exception
    {
        public UnityException(string message) : base(message) { }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public struct Rect
    {
        public float xMin, yMin, width, height;
        public Rect(float x, float y, float width, float height) { xMin = x; yMin = y; this.width = width; this.height = height; }
    }

    public class GUIContent
    {
        public string text;
        public string tooltip;
        public Texture2D image;
    }
}
