/*
 * Checks UnityTypeFactory.GetUnityType. Each listed id gives a new GCHandle to an InstanceFactory,
 * and the caller must free it. Any other id gives zero. Create takes the factory from the handle,
 * makes one instance and frees the handle. The last test shows that UIntFloat's fields share the
 * same bits.
 */
using System;
using System.Runtime.InteropServices;
using UnityEngine.Internal;
using UnityEngine.Networking;
using Xunit;

namespace FrontEnd.Tests.Networking
{
    /// <summary>The engine's part: ask for a factory by id, take it from the GCHandle, create, free the handle.</summary>
    public class TypeFactoryTests
    {
        /// <summary>
        /// The handle is freed in finally, so it is released even if the cast or CreateInstance
        /// throws.
        /// </summary>
        static object Create(int id)
        {
            var handle = GCHandle.FromIntPtr(UnityTypeFactory.GetUnityType(id));
            try
            {
                return ((InstanceFactory)handle.Target).CreateInstance();
            }
            finally
            {
                handle.Free();
            }
        }

        [Fact]
        public void EveryListedIdGivesANewFactoryHandleAndOthersGiveZero()
        {
            // Both ends of 2140 to 2241 are included. Two calls for one id give different handles
            // and separate factories of the same type, and both handles are freed.
            for (int id = 2140; id <= 2241; id++)
            {
                nint first = UnityTypeFactory.GetUnityType(id), second = UnityTypeFactory.GetUnityType(id);
                Assert.NotEqual(first, second);
                var a = GCHandle.FromIntPtr(first);
                var b = GCHandle.FromIntPtr(second);
                Assert.IsAssignableFrom<InstanceFactory>(a.Target);
                Assert.Equal(a.Target.GetType(), b.Target.GetType());
                Assert.NotSame(a.Target, b.Target);
                if (id == 2142)
                    Assert.Equal("UnityTypeMarker2142", a.Target.GetType().Name);
                a.Free();
                b.Free();
            }
            // The ids just outside the range, plus 0 and -1, give a zero handle.
            foreach (int id in new[] { 0, -1, 2139, 2242 })
                Assert.Equal((nint)0, UnityTypeFactory.GetUnityType(id));
        }

        [Theory]
        [InlineData(2175, "UnityEngine.Networking.NetworkHash128")]
        [InlineData(2241, "UnityEngine.Networking.NetworkSystem.StringMessage")]
        [InlineData(2206, null)]
        public void CreateInstanceBuildsANewObjectOfTheNamedTypeEachCall(int id, string typeName)
        {
            // Reference types must be new objects on each call. Value types and a null result, as
            // for 2206, compare equal.
            object first = Create(id), second = Create(id);
            Assert.Equal(typeName, first?.GetType().FullName);
            if (first != null && !first.GetType().IsValueType)
                Assert.NotSame(first, second);
            else
                Assert.Equal(first, second);
        }

        [Fact]
        public void UIntFloatGivesTheSameBitsThroughEachField()
        {
            var value = (UIntFloat)Create(2212);
            value.floatValue = 1.0f;
            // The fields overlap, so writing through one reads back as IEEE 754 bits through
            // another: 1.0f is 0x3F800000, 1.0 is 0x3FF0000000000000, and 0x4000000000000000 reads
            // as 2.0.
            Assert.Equal(0x3F800000u, value.intValue);
            value.doubleValue = 1.0;
            Assert.Equal(0x3FF0000000000000ul, value.longValue);
            value.longValue = 0x4000000000000000ul;
            Assert.Equal(2.0, value.doubleValue);
        }
    }
}
