/*
 * Maps integer ids to newly created factory objects, hands each one out as a GCHandle in integer
 * form, and declares the small networking enums, delegates and data structs used around them.
 * GetUnityType switches on the id, constructs one InstanceFactory subclass, wraps it in a normal
 * GCHandle and returns GCHandle.ToIntPtr of that handle; an id outside 2140 through 2241 gives 0.
 * The subclasses come in two kinds: UnityTypeMarker classes, which declare only an empty
 * constructor, and activators, which override CreateInstance to build one networking object per
 * call. Nothing is cached, so every call allocates a new factory and a new handle.
 */
namespace UnityEngine.Internal {
    /// <summary>
    /// Holds no fields, so separate calls share no state and the result depends only on the id
    /// passed in.
    /// </summary>
    public static class UnityTypeFactory {
        /// <summary>
        /// The caller turns the result back into the factory with
        /// GCHandle.FromIntPtr(value).Target. The handle stays allocated, and keeps the factory
        /// reachable by the garbage collector, until Free is called on it. Two calls with the same
        /// id give two distinct handles and two distinct factories. For example, GetUnityType(2145)
        /// yields a handle whose Target is a new PacketStatActivator. GetUnityType(5) yields 0,
        /// which must be checked before FromIntPtr, because FromIntPtr throws
        /// InvalidOperationException on a zero handle.
        /// </summary>
        public static nint GetUnityType(int id) {
            switch (id) {
                // Where the default label sits in a C# switch does not change matching. It catches
                // only ids that match no case, negative ids included, and returns 0 without
                // allocating anything.
                default:
                    return 0;
                case 2140:
                    // Every case has this same shape: create the factory, allocate a normal (not
                    // pinned) GCHandle for it, and convert the handle to an integer. The collector
                    // may still move the object; only the handle value stays fixed.
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.UnityTypeMarker2140()));
                case 2141:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.UnityTypeMarker2141()));
                case 2142:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.UnityTypeMarker2142()));
                case 2143:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.UnityTypeMarker2143()));
                case 2144:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.UnityTypeMarker2144()));
                case 2145:
                    // Id 2145 is the first id that yields an activator with a CreateInstance
                    // override. Ids 2140 to 2144 before it yield marker classes that add only a
                    // constructor.
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.PacketStatActivator()));
                case 2146:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.UnityTypeMarker2146()));
                case 2147:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.UnityTypeMarker2147()));
                case 2148:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.UnityTypeMarker2148()));
                case 2149:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.UnityTypeMarker2149()));
                case 2150:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.UnityTypeMarker2150()));
                case 2151:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.UnityTypeMarker2151()));
                case 2152:
                    // Id 2152 yields ChannelBufferActivator, whose CreateInstance builds a
                    // ChannelBuffer. Its neighbours 2151 and 2153 yield marker classes.
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.ChannelBufferActivator()));
                case 2153:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.UnityTypeMarker2153()));
                case 2154:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.ChannelPacketActivator()));
                case 2155:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.ChannelsActivator()));
                case 2156:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.UnityTypeMarker2156()));
                case 2157:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.UnityTypeMarker2157()));
                case 2158:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.UnityTypeMarker2158()));
                case 2159:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.ClientSceneActivator()));
                case 2160:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.UnityTypeMarker2160()));
                case 2161:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.ConnectionArrayActivator()));
                case 2162:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.FloatConversionActivator()));
                case 2163:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.LocalClientActivator()));
                case 2164:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.LogFilterActivator()));
                case 2165:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.UnityTypeMarker2165()));
                case 2166:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.MsgTypeActivator()));
                case 2167:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.NetBufferActivator()));
                case 2168:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.NetworkAnimatorActivator()));
                case 2169:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.NetworkBehaviourActivator()));
                case 2170:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.NetworkBroadcastResultActivator()));
                case 2171:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.NetworkCRCActivator()));
                case 2172:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.NetworkClientActivator()));
                case 2173:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.NetworkConnectionActivator()));
                case 2174:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.NetworkDiscoveryActivator()));
                case 2175:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.NetworkHash128Activator()));
                case 2176:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.NetworkIdentityActivator()));
                case 2177:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.NetworkInstanceIdActivator()));
                case 2178:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.NetworkLobbyManagerActivator()));
                case 2179:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.NetworkLobbyPlayerActivator()));
                case 2180:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.NetworkManagerActivator()));
                case 2181:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.NetworkManagerHUDActivator()));
                case 2182:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.NetworkMessageActivator()));
                case 2183:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.NetworkMessageHandlersActivator()));
                case 2184:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.NetworkProximityCheckerActivator()));
                case 2185:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.NetworkReaderActivator()));
                case 2186:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.NetworkSceneActivator()));
                case 2187:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.NetworkSceneIdActivator()));
                case 2188:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.NetworkServerActivator()));
                case 2189:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.UnityTypeMarker2189()));
                case 2190:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.NetworkStartPositionActivator()));
                case 2191:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.NetworkTransformActivator()));
                case 2192:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.NetworkTransformChildActivator()));
                case 2193:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.NetworkTransformVisualizerActivator()));
                case 2194:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.NetworkWriterActivator()));
                case 2195:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.PlayerControllerActivator()));
                case 2196:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.UnityTypeMarker2196()));
                case 2197:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.UnityTypeMarker2197()));
                case 2198:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.UnityTypeMarker2198()));
                case 2199:
                    // The ids stay contiguous past this point. A new type given an id above 2241
                    // needs its own case here; without one it falls into the default and gets 0.
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.ReservedTypeBindingOne()));
                case 2200:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.ReservedTypeBindingTwo()));
                case 2201:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.SyncListBoolFactory()));
                case 2202:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.SyncListFloatFactory()));
                case 2203:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.SyncListIntFactory()));
                case 2204:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.SyncListStringFactory()));
                case 2205:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.SyncListUIntFactory()));
                case 2206:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.UnityTypeMarker2206()));
                case 2207:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.UnityTypeMarker2207()));
                case 2208:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.UnityTypeMarker2208()));
                case 2209:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.UnityTypeMarker2209()));
                case 2210:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.UnityTypeMarker2210()));
                case 2211:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.ReservedTypeBindingThree()));
                case 2212:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.UIntFloatFactory()));
                case 2213:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.LocalConnectionToClientFactory()));
                case 2214:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.LocalConnectionToServerFactory()));
                case 2215:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.ReservedTypeBindingFour()));
                case 2216:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.ReservedTypeBindingFive()));
                case 2217:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.AddPlayerMessageFactory()));
                case 2218:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.AnimationMessageFactory()));
                case 2219:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.AnimationParametersMessageFactory()));
                case 2220:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.AnimationTriggerMessageFactory()));
                case 2221:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.CrcMessageFactory()));
                case 2222:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.CrcMessageEntryFactory()));
                case 2223:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.ReservedTypeBindingSix()));
                case 2224:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.ClientAuthorityMessageFactory()));
                case 2225:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.EmptyMessageFactory()));
                case 2226:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.ErrorMessageFactory()));
                case 2227:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.IntegerMessageFactory()));
                case 2228:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.LobbyReadyToBeginMessageFactory()));
                case 2229:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.NotReadyMessageFactory()));
                case 2230:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.ObjectDestroyMessageFactory()));
                case 2231:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.ObjectSpawnFinishedMessageFactory()));
                case 2232:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.ObjectSpawnMessageFactory()));
                case 2233:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.ObjectSpawnSceneMessageFactory()));
                case 2234:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.OverrideTransformMessageFactory()));
                case 2235:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.OwnerMessageFactory()));
                case 2236:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.PeerInfoMessageFactory()));
                case 2237:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.ReservedTypeBindingSeven()));
                case 2238:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.PeerListMessageFactory()));
                case 2239:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.ReadyMessageFactory()));
                case 2240:
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.RemovePlayerMessageFactory()));
                case 2241:
                    // 2241 is the highest id handled. Anything larger takes the default branch and
                    // returns 0.
                    return System.Runtime.InteropServices.GCHandle.ToIntPtr(System.Runtime.InteropServices.GCHandle.Alloc(new UnityEngine.Internal.Types.StringMessageFactory()));
            }
        }
    }
}

namespace UnityEngine.Networking {
    /// <summary>
    /// The only member is numbered 1, so default(ChannelOption) is 0 and equals no named member. A
    /// zero-initialised field of this type therefore does not compare equal to MaxPendingBuffers.
    /// </summary>
    public enum ChannelOption
    {
        /// <summary>
        /// Casts to and from int carry this number, so renumbering it changes what existing integer
        /// values mean when converted to this enum.
        /// </summary>
        MaxPendingBuffers = 1,
    }

    /// <summary>
    /// Message handler signature: it takes the received message object and returns nothing, so a
    /// handler can only report back by changing that object or other state.
    /// </summary>
    public delegate void NetworkMessageDelegate(UnityEngine.Networking.NetworkMessage netMsg);

    /// <summary>
    /// Different way to spawn players.
    /// </summary>
    public enum PlayerSpawnMethod
    {
        /// <summary>
        /// Because Random is 0, it is the value any unassigned PlayerSpawnMethod field holds.
        /// </summary>
        Random = 0,

        /// <summary>
        /// A value of 2 or more can still be cast into this enum. It would match neither named
        /// member, so code that switches on it needs a default branch.
        /// </summary>
        RoundRobin = 1,
    }

    /// <summary>
    /// The returned GameObject is the delegate's only output. An implementation that builds nothing
    /// can signal that only by returning null, which callers of the delegate must then handle.
    /// </summary>
    public delegate UnityEngine.GameObject SpawnDelegate(UnityEngine.Vector3 position, UnityEngine.Networking.NetworkHash128 assetId);

    /// <summary>
    /// Reinterprets bits between float and uint, and between double and ulong, without any numeric
    /// conversion. All four fields start at byte 0, so they share storage and the struct is 8
    /// bytes, the size of its widest field. For example, writing floatValue = 1.0f and then reading
    /// intValue gives 0x3F800000, the IEEE 754 pattern for 1.0. A plain (uint)1.0f cast would give
    /// 1 instead.
    /// </summary>
    [System.Runtime.InteropServices.StructLayout(System.Runtime.InteropServices.LayoutKind.Explicit)]
    internal struct UIntFloat
    {
        [System.Runtime.InteropServices.FieldOffset(0)]
        public float floatValue;

        /// <summary>
        /// intValue covers exactly the same bytes 0 to 3 as floatValue, so storing either one
        /// replaces the other completely.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(0)]
        public uint intValue;

        /// <summary>
        /// doubleValue covers bytes 0 to 7 and overlaps both 32-bit fields. Writing floatValue
        /// after doubleValue changes only bytes 0 to 3 and leaves the upper four bytes from the
        /// double, so reading longValue afterwards gives a blend of old and new bits.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(0)]
        public double doubleValue;

        /// <summary>
        /// Example of the 64-bit pairing: writing doubleValue = 1.0 and reading longValue gives
        /// 0x3FF0000000000000. Writing longValue and reading doubleValue reverses the mapping bit
        /// for bit.
        /// </summary>
        [System.Runtime.InteropServices.FieldOffset(0)]
        public ulong longValue;
    }

    /// <summary>
    /// Receives the GameObject to be removed and returns nothing, so it cannot report whether the
    /// removal took place.
    /// </summary>
    public delegate void UnSpawnDelegate(UnityEngine.GameObject spawned);

    /// <summary>
    /// Version of the unet library.
    /// </summary>
    public enum Version
    {
        /// <summary>
        /// Current is 1, not 0, so a zero-initialised Version field does not equal Current.
        /// </summary>
        Current = 1,
    }

    /// <summary>
    /// Both fields are references. Copying this struct copies the references, so two copies share
    /// one broadcastData array and a change to its bytes shows through both. In
    /// default(NetworkBroadcastResult) both fields are null, so readers must check for null before
    /// use.
    /// </summary>
    public struct NetworkBroadcastResult
    {
        /// <summary>
        /// The address of the host discovered by the broadcast.
        /// </summary>
        public string serverAddress;

        /// <summary>
        /// The data that was broadcast.
        /// </summary>
        public byte[] broadcastData;
    }
}

namespace UnityEngine.Networking.NetworkSystem {
    /// <summary>
    /// Pairs a name with a one-byte channel. The channel holds only 0 to 255; larger numbers need
    /// an explicit cast, which in an unchecked context keeps the low 8 bits, so (byte)300 stores
    /// 44. In the default value, name is null and channel is 0.
    /// </summary>
    internal struct CRCMessageEntry
    {
        public string name;
        public byte channel;
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2140. It declares only an empty public constructor and does not override
    /// CreateInstance, so it keeps the inherited CreateInstance. That inherited member cannot be
    /// abstract, because a sealed class may not leave an abstract member unimplemented.
    /// </summary>
    public sealed class UnityTypeMarker2140 : UnityEngine.Internal.InstanceFactory {
        public UnityTypeMarker2140() {
        }
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2141. It has the same shape as UnityTypeMarker2140, with only an empty
    /// constructor.
    /// </summary>
    public sealed class UnityTypeMarker2141 : UnityEngine.Internal.InstanceFactory {
        public UnityTypeMarker2141() {
        }
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2142. It has only a constructor, so its behaviour is entirely inherited from
    /// InstanceFactory.
    /// </summary>
    public sealed class UnityTypeMarker2142 : UnityEngine.Internal.InstanceFactory {
        public UnityTypeMarker2142() {
        }
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2143. It adds no members beyond an empty constructor.
    /// </summary>
    public sealed class UnityTypeMarker2143 : UnityEngine.Internal.InstanceFactory {
        public UnityTypeMarker2143() {
        }
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2144, the last marker before the first activator in the switch.
    /// </summary>
    public sealed class UnityTypeMarker2144 : UnityEngine.Internal.InstanceFactory {
        public UnityTypeMarker2144() {
        }
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2145. It declares no constructor, so the implicit parameterless one is what
    /// GetUnityType calls.
    /// </summary>
    public sealed class PacketStatActivator : UnityEngine.Internal.InstanceFactory {
        /// <summary>
        /// Builds a new NetworkConnection.PacketStat, a type nested in NetworkConnection, on every
        /// call and passes a zero nuint to its constructor. The activator has no fields, so nothing
        /// carries over between calls.
        /// </summary>
        public override object CreateInstance() => new UnityEngine.Networking.NetworkConnection.PacketStat((nuint)0U);
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2146. It declares only an empty constructor.
    /// </summary>
    public sealed class UnityTypeMarker2146 : UnityEngine.Internal.InstanceFactory {
        public UnityTypeMarker2146() {
        }
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2147. It declares only an empty constructor.
    /// </summary>
    public sealed class UnityTypeMarker2147 : UnityEngine.Internal.InstanceFactory {
        public UnityTypeMarker2147() {
        }
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2148. It declares only an empty constructor.
    /// </summary>
    public sealed class UnityTypeMarker2148 : UnityEngine.Internal.InstanceFactory {
        public UnityTypeMarker2148() {
        }
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2149. It declares only an empty constructor.
    /// </summary>
    public sealed class UnityTypeMarker2149 : UnityEngine.Internal.InstanceFactory {
        public UnityTypeMarker2149() {
        }
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2150. It declares only an empty constructor.
    /// </summary>
    public sealed class UnityTypeMarker2150 : UnityEngine.Internal.InstanceFactory {
        public UnityTypeMarker2150() {
        }
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2151. It declares only an empty constructor.
    /// </summary>
    public sealed class UnityTypeMarker2151 : UnityEngine.Internal.InstanceFactory {
        public UnityTypeMarker2151() {
        }
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2152. Each CreateInstance call builds a separate ChannelBuffer from a zero
    /// nuint argument.
    /// </summary>
    public sealed class ChannelBufferActivator : UnityEngine.Internal.InstanceFactory {
        public override object CreateInstance() => new UnityEngine.Networking.ChannelBuffer((nuint)0U);
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2153. It declares only an empty constructor.
    /// </summary>
    public sealed class UnityTypeMarker2153 : UnityEngine.Internal.InstanceFactory {
        public UnityTypeMarker2153() {
        }
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2154. Its explicit empty constructor behaves exactly like the implicit one
    /// the other activators get.
    /// </summary>
    public sealed class ChannelPacketActivator : UnityEngine.Internal.InstanceFactory {
        public ChannelPacketActivator() {
        }
        /// <summary>
        /// Uses the parameterless ChannelPacket constructor rather than a nuint argument, and
        /// returns the result typed as object.
        /// </summary>
        public override object CreateInstance() => new UnityEngine.Networking.ChannelPacket();
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2155. Each call builds a new Channels object from a zero nuint argument.
    /// </summary>
    public sealed class ChannelsActivator : UnityEngine.Internal.InstanceFactory {
        public ChannelsActivator() {
        }
        public override object CreateInstance() => new UnityEngine.Networking.Channels((nuint)0U);
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2156. It declares only an empty constructor.
    /// </summary>
    public sealed class UnityTypeMarker2156 : UnityEngine.Internal.InstanceFactory {
        public UnityTypeMarker2156() {
        }
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2157. It declares only an empty constructor.
    /// </summary>
    public sealed class UnityTypeMarker2157 : UnityEngine.Internal.InstanceFactory {
        public UnityTypeMarker2157() {
        }
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2158. It declares only an empty constructor.
    /// </summary>
    public sealed class UnityTypeMarker2158 : UnityEngine.Internal.InstanceFactory {
        public UnityTypeMarker2158() {
        }
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2159. Each CreateInstance call builds a fresh ClientScene from a zero nuint
    /// argument.
    /// </summary>
    public sealed class ClientSceneActivator : UnityEngine.Internal.InstanceFactory {
        public override object CreateInstance() => new UnityEngine.Networking.ClientScene((nuint)0U);
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2160. It declares only an empty constructor.
    /// </summary>
    public sealed class UnityTypeMarker2160 : UnityEngine.Internal.InstanceFactory {
        public UnityTypeMarker2160() {
        }
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2161. Each call builds a new ConnectionArray from a zero nuint argument.
    /// </summary>
    public sealed class ConnectionArrayActivator : UnityEngine.Internal.InstanceFactory {
        public override object CreateInstance() => new UnityEngine.Networking.ConnectionArray((nuint)0U);
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2162. It builds FloatConversion objects, and its empty constructor matches
    /// the implicit default.
    /// </summary>
    public sealed class FloatConversionActivator : UnityEngine.Internal.InstanceFactory {
        public FloatConversionActivator() {
        }
        public override object CreateInstance() => new UnityEngine.Networking.FloatConversion((nuint)0U);
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2163. Each call builds a new LocalClient from a zero nuint argument.
    /// </summary>
    public sealed class LocalClientActivator : UnityEngine.Internal.InstanceFactory {
        public override object CreateInstance() => new UnityEngine.Networking.LocalClient((nuint)0U);
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2164. Each call builds a new LogFilter from a zero nuint argument.
    /// </summary>
    public sealed class LogFilterActivator : UnityEngine.Internal.InstanceFactory {
        public override object CreateInstance() => new UnityEngine.Networking.LogFilter((nuint)0U);
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2165. It declares only an empty constructor.
    /// </summary>
    public sealed class UnityTypeMarker2165 : UnityEngine.Internal.InstanceFactory {
        public UnityTypeMarker2165() {
        }
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2166. Each call builds a new MsgType from a zero nuint argument.
    /// </summary>
    public sealed class MsgTypeActivator : UnityEngine.Internal.InstanceFactory {
        public MsgTypeActivator() {
        }
        public override object CreateInstance() => new UnityEngine.Networking.MsgType((nuint)0U);
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2167. Each call builds a new NetBuffer from a zero nuint argument.
    /// </summary>
    public sealed class NetBufferActivator : UnityEngine.Internal.InstanceFactory {
        public override object CreateInstance() => new UnityEngine.Networking.NetBuffer((nuint)0U);
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2168. Each call builds a new NetworkAnimator from a zero nuint argument.
    /// </summary>
    public sealed class NetworkAnimatorActivator : UnityEngine.Internal.InstanceFactory {
        public override object CreateInstance() => new UnityEngine.Networking.NetworkAnimator((nuint)0U);
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2169. Each call builds a new NetworkBehaviour from a zero nuint argument.
    /// </summary>
    public sealed class NetworkBehaviourActivator : UnityEngine.Internal.InstanceFactory {
        public override object CreateInstance() => new UnityEngine.Networking.NetworkBehaviour((nuint)0U);
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2170. It creates the NetworkBroadcastResult struct declared in this file.
    /// </summary>
    public sealed class NetworkBroadcastResultActivator : UnityEngine.Internal.InstanceFactory {
        public NetworkBroadcastResultActivator() {
        }
        /// <summary>
        /// The struct is boxed because the return type is object. Each call yields a separate box
        /// in which serverAddress and broadcastData are both null.
        /// </summary>
        public override object CreateInstance() => new UnityEngine.Networking.NetworkBroadcastResult();
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2171. Each call builds a new NetworkCRC from a zero nuint argument.
    /// </summary>
    public sealed class NetworkCRCActivator : UnityEngine.Internal.InstanceFactory {
        public override object CreateInstance() => new UnityEngine.Networking.NetworkCRC((nuint)0U);
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2172. Each call builds a new NetworkClient from a zero nuint argument.
    /// </summary>
    public sealed class NetworkClientActivator : UnityEngine.Internal.InstanceFactory {
        public override object CreateInstance() => new UnityEngine.Networking.NetworkClient((nuint)0U);
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2173. Each call builds a new NetworkConnection from a zero nuint argument.
    /// </summary>
    public sealed class NetworkConnectionActivator : UnityEngine.Internal.InstanceFactory {
        public override object CreateInstance() => new UnityEngine.Networking.NetworkConnection((nuint)0U);
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2174. Each call builds a new NetworkDiscovery from a zero nuint argument.
    /// </summary>
    public sealed class NetworkDiscoveryActivator : UnityEngine.Internal.InstanceFactory {
        public override object CreateInstance() => new UnityEngine.Networking.NetworkDiscovery((nuint)0U);
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2175. It calls the parameterless NetworkHash128 constructor rather than
    /// passing a nuint.
    /// </summary>
    public sealed class NetworkHash128Activator : UnityEngine.Internal.InstanceFactory {
        public NetworkHash128Activator() {
        }
        public override object CreateInstance() => new UnityEngine.Networking.NetworkHash128();
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2176. Each call builds a new NetworkIdentity from a zero nuint argument.
    /// </summary>
    public sealed class NetworkIdentityActivator : UnityEngine.Internal.InstanceFactory {
        public override object CreateInstance() => new UnityEngine.Networking.NetworkIdentity((nuint)0U);
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2177. It calls the parameterless NetworkInstanceId constructor.
    /// </summary>
    public sealed class NetworkInstanceIdActivator : UnityEngine.Internal.InstanceFactory {
        public NetworkInstanceIdActivator() {
        }
        public override object CreateInstance() => new UnityEngine.Networking.NetworkInstanceId();
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2178. Each call builds a new NetworkLobbyManager from a zero nuint argument.
    /// </summary>
    public sealed class NetworkLobbyManagerActivator : UnityEngine.Internal.InstanceFactory {
        public override object CreateInstance() => new UnityEngine.Networking.NetworkLobbyManager((nuint)0U);
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2179. Each call builds a new NetworkLobbyPlayer from a zero nuint argument.
    /// </summary>
    public sealed class NetworkLobbyPlayerActivator : UnityEngine.Internal.InstanceFactory {
        public override object CreateInstance() => new UnityEngine.Networking.NetworkLobbyPlayer((nuint)0U);
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2180. Each call builds a new NetworkManager from a zero nuint argument.
    /// </summary>
    public sealed class NetworkManagerActivator : UnityEngine.Internal.InstanceFactory {
        public override object CreateInstance() => new UnityEngine.Networking.NetworkManager((nuint)0U);
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2181. Each call builds a new NetworkManagerHUD from a zero nuint argument.
    /// </summary>
    public sealed class NetworkManagerHUDActivator : UnityEngine.Internal.InstanceFactory {
        public override object CreateInstance() => new UnityEngine.Networking.NetworkManagerHUD((nuint)0U);
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2182. It builds the NetworkMessage type that NetworkMessageDelegate handlers
    /// receive.
    /// </summary>
    public sealed class NetworkMessageActivator : UnityEngine.Internal.InstanceFactory {
        public NetworkMessageActivator() {
        }
        public override object CreateInstance() => new UnityEngine.Networking.NetworkMessage((nuint)0U);
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2183. Each call builds a new NetworkMessageHandlers from a zero nuint
    /// argument.
    /// </summary>
    public sealed class NetworkMessageHandlersActivator : UnityEngine.Internal.InstanceFactory {
        public override object CreateInstance() => new UnityEngine.Networking.NetworkMessageHandlers((nuint)0U);
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2184. Each call builds a new NetworkProximityChecker from a zero nuint
    /// argument.
    /// </summary>
    public sealed class NetworkProximityCheckerActivator : UnityEngine.Internal.InstanceFactory {
        public override object CreateInstance() => new UnityEngine.Networking.NetworkProximityChecker((nuint)0U);
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2185. Each call builds a new NetworkReader from a zero nuint argument.
    /// </summary>
    public sealed class NetworkReaderActivator : UnityEngine.Internal.InstanceFactory {
        public override object CreateInstance() => new UnityEngine.Networking.NetworkReader((nuint)0U);
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2186. Each call builds a new NetworkScene from a zero nuint argument.
    /// </summary>
    public sealed class NetworkSceneActivator : UnityEngine.Internal.InstanceFactory {
        public override object CreateInstance() => new UnityEngine.Networking.NetworkScene((nuint)0U);
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2187. It calls the parameterless NetworkSceneId constructor.
    /// </summary>
    public sealed class NetworkSceneIdActivator : UnityEngine.Internal.InstanceFactory {
        public NetworkSceneIdActivator() {
        }
        public override object CreateInstance() => new UnityEngine.Networking.NetworkSceneId();
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2188. Each call builds a new NetworkServer from a zero nuint argument.
    /// </summary>
    public sealed class NetworkServerActivator : UnityEngine.Internal.InstanceFactory {
        public override object CreateInstance() => new UnityEngine.Networking.NetworkServer((nuint)0U);
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2189. It is a marker between two activators and declares only an empty
    /// constructor.
    /// </summary>
    public sealed class UnityTypeMarker2189 : UnityEngine.Internal.InstanceFactory {
        public UnityTypeMarker2189() {
        }
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2190. Each call builds a new NetworkStartPosition from a zero nuint
    /// argument.
    /// </summary>
    public sealed class NetworkStartPositionActivator : UnityEngine.Internal.InstanceFactory {
        public override object CreateInstance() => new UnityEngine.Networking.NetworkStartPosition((nuint)0U);
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2191. Each call builds a new NetworkTransform from a zero nuint argument.
    /// </summary>
    public sealed class NetworkTransformActivator : UnityEngine.Internal.InstanceFactory {
        public override object CreateInstance() => new UnityEngine.Networking.NetworkTransform((nuint)0U);
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2192. Each call builds a new NetworkTransformChild from a zero nuint
    /// argument.
    /// </summary>
    public sealed class NetworkTransformChildActivator : UnityEngine.Internal.InstanceFactory {
        public override object CreateInstance() => new UnityEngine.Networking.NetworkTransformChild((nuint)0U);
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2193. Each call builds a new NetworkTransformVisualizer from a zero nuint
    /// argument.
    /// </summary>
    public sealed class NetworkTransformVisualizerActivator : UnityEngine.Internal.InstanceFactory {
        public override object CreateInstance() => new UnityEngine.Networking.NetworkTransformVisualizer((nuint)0U);
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2194. Each call builds a new NetworkWriter from a zero nuint argument.
    /// </summary>
    public sealed class NetworkWriterActivator : UnityEngine.Internal.InstanceFactory {
        public override object CreateInstance() => new UnityEngine.Networking.NetworkWriter((nuint)0U);
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2195. Each call builds a new PlayerController from a zero nuint argument.
    /// </summary>
    public sealed class PlayerControllerActivator : UnityEngine.Internal.InstanceFactory {
        public override object CreateInstance() => new UnityEngine.Networking.PlayerController((nuint)0U);
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2196. It declares only an empty constructor.
    /// </summary>
    public sealed class UnityTypeMarker2196 : UnityEngine.Internal.InstanceFactory {
        public UnityTypeMarker2196() {
        }
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2197. It declares only an empty constructor.
    /// </summary>
    public sealed class UnityTypeMarker2197 : UnityEngine.Internal.InstanceFactory {
        public UnityTypeMarker2197() {
        }
    }
}

namespace UnityEngine.Internal.Types {
    /// <summary>
    /// Returned for id 2198. It declares only an empty constructor and keeps the inherited
    /// CreateInstance.
    /// </summary>
    public sealed class UnityTypeMarker2198 : UnityEngine.Internal.InstanceFactory {
        public UnityTypeMarker2198() {
        }
    }
}
