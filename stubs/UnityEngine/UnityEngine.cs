// Stand-in for the engine's core types that the parts name.
namespace UnityEngine
{
    public class GameObject { }

    public struct Vector3 { }
}
