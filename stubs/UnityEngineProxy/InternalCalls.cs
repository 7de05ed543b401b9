// Stand-in for UnityEngineProxy.InternalCalls, which binds the engine's internal calls to the player:
// it keeps whether that was done, and answers whether this runtime can call native code.
namespace UnityEngineProxy
{
    public static class InternalCalls
    {
        public static bool DelegatesSetUp { get; private set; }

        /// <summary>Platform invoke works on this runtime; a test may say otherwise.</summary>
        public static bool PlatformInvokeSupported = true;

        public static void SetupDelegates()
        {
            DelegatesSetUp = true;
        }

        public static bool IsPlatformInvokeSupported()
        {
            return PlatformInvokeSupported;
        }
    }
}
