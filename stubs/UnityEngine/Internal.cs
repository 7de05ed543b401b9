// Stand-in for UnityEngine.Internal.InstanceFactory, the base of the engine's generated type factories.
namespace UnityEngine.Internal
{
    public class InstanceFactory
    {
        /// <summary>A factory that names no type of its own builds nothing, so the base gives null.</summary>
        public virtual object CreateInstance()
        {
            return null;
        }
    }
}
