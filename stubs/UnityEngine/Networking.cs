// Stand-in for the engine's networking classes and messages that the generated factories of
// UnityEngine.Networking create: each has only the constructor its factory calls (a native-sized value
// that the factories pass as zero), and the structs are plain values.
namespace UnityEngine.Networking
{
    public class ChannelBuffer { public ChannelBuffer(nuint ptr) { } }
    public class Channels { public Channels(nuint ptr) { } }
    public class ClientScene { public ClientScene(nuint ptr) { } }
    public class ConnectionArray { public ConnectionArray(nuint ptr) { } }
    public class FloatConversion { public FloatConversion(nuint ptr) { } }
    public class LocalClient { public LocalClient(nuint ptr) { } }
    public class LogFilter { public LogFilter(nuint ptr) { } }
    /// <summary>
    /// No message-type constants here, while Unity's MsgType holds short ids such as Connect and
    /// Disconnect.
    /// </summary>
    public class MsgType { public MsgType(nuint ptr) { } }
    public class NetBuffer { public NetBuffer(nuint ptr) { } }
    public class NetworkAnimator { public NetworkAnimator(nuint ptr) { } }
    /// <summary>
    /// Not derived from MonoBehaviour in this stub, unlike Unity's NetworkBehaviour, and the
    /// constructor taking a pointer-sized value is the stub's own.
    /// </summary>
    public class NetworkBehaviour { public NetworkBehaviour(nuint ptr) { } }
    public class NetworkCRC { public NetworkCRC(nuint ptr) { } }
    public class NetworkClient { public NetworkClient(nuint ptr) { } }
    public class NetworkConnection
    {
        public NetworkConnection(nuint ptr) { }
        public class PacketStat { public PacketStat(nuint ptr) { } }
    }
    public class NetworkDiscovery { public NetworkDiscovery(nuint ptr) { } }
    public class NetworkIdentity { public NetworkIdentity(nuint ptr) { } }
    public class NetworkLobbyManager { public NetworkLobbyManager(nuint ptr) { } }
    public class NetworkLobbyPlayer { public NetworkLobbyPlayer(nuint ptr) { } }
    public class NetworkManager { public NetworkManager(nuint ptr) { } }
    public class NetworkManagerHUD { public NetworkManagerHUD(nuint ptr) { } }
    public class NetworkMessage { public NetworkMessage(nuint ptr) { } }
    public class NetworkMessageHandlers { public NetworkMessageHandlers(nuint ptr) { } }
    public class NetworkProximityChecker { public NetworkProximityChecker(nuint ptr) { } }
    public class NetworkReader { public NetworkReader(nuint ptr) { } }
    public class NetworkScene { public NetworkScene(nuint ptr) { } }
    public class NetworkServer { public NetworkServer(nuint ptr) { } }
    public class NetworkStartPosition { public NetworkStartPosition(nuint ptr) { } }
    public class NetworkTransform { public NetworkTransform(nuint ptr) { } }
    public class NetworkTransformChild { public NetworkTransformChild(nuint ptr) { } }
    public class NetworkTransformVisualizer { public NetworkTransformVisualizer(nuint ptr) { } }
    /// <summary>
    /// Unity's NetworkWriter is built with no argument or with a byte array and offers Write
    /// methods, while this stub takes only a pointer-sized value and writes nothing.
    /// </summary>
    public class NetworkWriter { public NetworkWriter(nuint ptr) { } }
    public class PlayerController { public PlayerController(nuint ptr) { } }
    public class SyncListBool { public SyncListBool(nuint ptr) { } }
    public class SyncListFloat { public SyncListFloat(nuint ptr) { } }
    public class SyncListInt { public SyncListInt(nuint ptr) { } }
    public class SyncListString { public SyncListString(nuint ptr) { } }
    public class SyncListUInt { public SyncListUInt(nuint ptr) { } }
    public class ULocalConnectionToClient { public ULocalConnectionToClient(nuint ptr) { } }
    public class ULocalConnectionToServer { public ULocalConnectionToServer(nuint ptr) { } }
    public class ChannelPacket { }
    public struct NetworkHash128 { }
    public struct NetworkInstanceId { }
    public struct NetworkSceneId { }
}

namespace UnityEngine.Networking.NetworkSystem
{
    public class AddPlayerMessage { public AddPlayerMessage(nuint ptr) { } }
    public class AnimationMessage { public AnimationMessage(nuint ptr) { } }
    public class AnimationParametersMessage { public AnimationParametersMessage(nuint ptr) { } }
    public class AnimationTriggerMessage { public AnimationTriggerMessage(nuint ptr) { } }
    public class CRCMessage { public CRCMessage(nuint ptr) { } }
    public class ClientAuthorityMessage { public ClientAuthorityMessage(nuint ptr) { } }
    public class EmptyMessage { public EmptyMessage(nuint ptr) { } }
    public class ErrorMessage { public ErrorMessage(nuint ptr) { } }
    public class IntegerMessage { public IntegerMessage(nuint ptr) { } }
    public class LobbyReadyToBeginMessage { public LobbyReadyToBeginMessage(nuint ptr) { } }
    public class NotReadyMessage { public NotReadyMessage(nuint ptr) { } }
    public class ObjectDestroyMessage { public ObjectDestroyMessage(nuint ptr) { } }
    public class ObjectSpawnFinishedMessage { public ObjectSpawnFinishedMessage(nuint ptr) { } }
    public class ObjectSpawnMessage { public ObjectSpawnMessage(nuint ptr) { } }
    public class ObjectSpawnSceneMessage { public ObjectSpawnSceneMessage(nuint ptr) { } }
    public class OverrideTransformMessage { public OverrideTransformMessage(nuint ptr) { } }
    public class OwnerMessage { public OwnerMessage(nuint ptr) { } }
    public class PeerInfoMessage { public PeerInfoMessage(nuint ptr) { } }
    public class PeerListMessage { public PeerListMessage(nuint ptr) { } }
    public class ReadyMessage { public ReadyMessage(nuint ptr) { } }
    public class RemovePlayerMessage { public RemovePlayerMessage(nuint ptr) { } }
    /// <summary>
    /// Unity's StringMessage carries its text in a value field, while this stub has none.
    /// </summary>
    public class StringMessage { public StringMessage(nuint ptr) { } }
}
