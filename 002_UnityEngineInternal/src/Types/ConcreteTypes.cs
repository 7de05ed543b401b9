/*
 * Defines a flat set of sealed InstanceFactory subclasses that let a caller holding only the base
 * type get a fresh networking object, returned typed as object, without naming the concrete type.
 * Most overrides of CreateInstance call a constructor that takes one nuint and pass zero.
 * UIntFloatFactory and CrcMessageEntryFactory call parameterless constructors instead. Several
 * classes add no override at all and only inherit the base behaviour. No class holds state, so
 * each call builds an independent object and the factories can be created and used in any order.
 */
using System;

namespace UnityEngine.Internal.Types
{
    /// <summary>
    /// Declares no members, so CreateInstance and everything else come unchanged from
    /// InstanceFactory; ReservedTypeBindingTwo through Seven follow the same empty pattern.
    /// </summary>
    public sealed class ReservedTypeBindingOne : UnityEngine.Internal.InstanceFactory { }
    public sealed class ReservedTypeBindingTwo : UnityEngine.Internal.InstanceFactory { }
    /// <summary>
    /// Returns a new SyncListBool on every call; the explicit cast fixes the argument's type as
    /// nuint, so zero is handed to the constructor as a native-sized unsigned value.
    /// </summary>
    public sealed class SyncListBoolFactory : UnityEngine.Internal.InstanceFactory { public override object CreateInstance() { return new UnityEngine.Networking.SyncListBool((nuint)0u); } }
    /// <summary>
    /// Same shape as SyncListBoolFactory for float elements; because the result is typed as object,
    /// callers must cast it to SyncListFloat themselves before use.
    /// </summary>
    public sealed class SyncListFloatFactory : UnityEngine.Internal.InstanceFactory { public override object CreateInstance() { return new UnityEngine.Networking.SyncListFloat((nuint)0u); } }
    public sealed class SyncListIntFactory : UnityEngine.Internal.InstanceFactory { public override object CreateInstance() { return new UnityEngine.Networking.SyncListInt((nuint)0u); } }
    /// <summary>
    /// As with the other SyncList factories, nothing is cached, so two calls never return the same
    /// SyncListString instance.
    /// </summary>
    public sealed class SyncListStringFactory : UnityEngine.Internal.InstanceFactory { public override object CreateInstance() { return new UnityEngine.Networking.SyncListString((nuint)0u); } }
    public sealed class SyncListUIntFactory : UnityEngine.Internal.InstanceFactory { public override object CreateInstance() { return new UnityEngine.Networking.SyncListUInt((nuint)0u); } }
    /// <summary>
    /// The explicit empty public constructor behaves exactly like the implicit default one; with no
    /// CreateInstance override, these marker classes up to 2210 rely entirely on InstanceFactory.
    /// </summary>
    public sealed class UnityTypeMarker2206 : UnityEngine.Internal.InstanceFactory { public UnityTypeMarker2206() { } }
    public sealed class UnityTypeMarker2207 : UnityEngine.Internal.InstanceFactory { public UnityTypeMarker2207() { } }
    public sealed class UnityTypeMarker2208 : UnityEngine.Internal.InstanceFactory { public UnityTypeMarker2208() { } }
    public sealed class UnityTypeMarker2209 : UnityEngine.Internal.InstanceFactory { public UnityTypeMarker2209() { } }
    public sealed class UnityTypeMarker2210 : UnityEngine.Internal.InstanceFactory { public UnityTypeMarker2210() { } }
    public sealed class ReservedTypeBindingThree : UnityEngine.Internal.InstanceFactory { }
    /// <summary>
    /// Unlike most factories here, builds its product with the parameterless constructor, so no
    /// nuint argument is supplied.
    /// </summary>
    public sealed class UIntFloatFactory : UnityEngine.Internal.InstanceFactory
    {
        public override object CreateInstance() { return new UnityEngine.Networking.UIntFloat(); }
    }

    /// <summary>
    /// Creates a ULocalConnectionToClient per call; LocalConnectionToServerFactory on the next line
    /// mirrors it for the server side. No connection object is kept, so none is shared between
    /// callers.
    /// </summary>
    public sealed class LocalConnectionToClientFactory : UnityEngine.Internal.InstanceFactory { public override object CreateInstance() { return new UnityEngine.Networking.ULocalConnectionToClient((nuint)0u); } }
    public sealed class LocalConnectionToServerFactory : UnityEngine.Internal.InstanceFactory { public override object CreateInstance() { return new UnityEngine.Networking.ULocalConnectionToServer((nuint)0u); } }
    public sealed class ReservedTypeBindingFour : UnityEngine.Internal.InstanceFactory { }
    public sealed class ReservedTypeBindingFive : UnityEngine.Internal.InstanceFactory { }
    /// <summary>
    /// Message factories from here to the end all follow one rule: override CreateInstance,
    /// construct the named NetworkSystem message with zero as nuint, and return it typed as object.
    /// </summary>
    public sealed class AddPlayerMessageFactory : UnityEngine.Internal.InstanceFactory { public override object CreateInstance() { return new UnityEngine.Networking.NetworkSystem.AddPlayerMessage((nuint)0u); } }
    public sealed class AnimationMessageFactory : UnityEngine.Internal.InstanceFactory { public override object CreateInstance() { return new UnityEngine.Networking.NetworkSystem.AnimationMessage((nuint)0u); } }
    public sealed class AnimationParametersMessageFactory : UnityEngine.Internal.InstanceFactory { public override object CreateInstance() { return new UnityEngine.Networking.NetworkSystem.AnimationParametersMessage((nuint)0u); } }
    public sealed class AnimationTriggerMessageFactory : UnityEngine.Internal.InstanceFactory { public override object CreateInstance() { return new UnityEngine.Networking.NetworkSystem.AnimationTriggerMessage((nuint)0u); } }
    public sealed class CrcMessageFactory : UnityEngine.Internal.InstanceFactory { public override object CreateInstance() { return new UnityEngine.Networking.NetworkSystem.CRCMessage((nuint)0u); } }
    /// <summary>
    /// Like UIntFloatFactory, uses the parameterless constructor, so the entry is produced without
    /// the zero nuint argument the surrounding message factories pass.
    /// </summary>
    public sealed class CrcMessageEntryFactory : UnityEngine.Internal.InstanceFactory
    {
        public override object CreateInstance() { return new UnityEngine.Networking.NetworkSystem.CRCMessageEntry(); }
    }

    public sealed class ReservedTypeBindingSix : UnityEngine.Internal.InstanceFactory { }
    public sealed class ClientAuthorityMessageFactory : UnityEngine.Internal.InstanceFactory { public override object CreateInstance() { return new UnityEngine.Networking.NetworkSystem.ClientAuthorityMessage((nuint)0u); } }
    /// <summary>
    /// Returns a new EmptyMessage each call; callers comparing results by reference will never see
    /// two calls yield the same object.
    /// </summary>
    public sealed class EmptyMessageFactory : UnityEngine.Internal.InstanceFactory { public override object CreateInstance() { return new UnityEngine.Networking.NetworkSystem.EmptyMessage((nuint)0u); } }
    public sealed class ErrorMessageFactory : UnityEngine.Internal.InstanceFactory { public override object CreateInstance() { return new UnityEngine.Networking.NetworkSystem.ErrorMessage((nuint)0u); } }
    public sealed class IntegerMessageFactory : UnityEngine.Internal.InstanceFactory { public override object CreateInstance() { return new UnityEngine.Networking.NetworkSystem.IntegerMessage((nuint)0u); } }
    public sealed class LobbyReadyToBeginMessageFactory : UnityEngine.Internal.InstanceFactory { public override object CreateInstance() { return new UnityEngine.Networking.NetworkSystem.LobbyReadyToBeginMessage((nuint)0u); } }
    public sealed class NotReadyMessageFactory : UnityEngine.Internal.InstanceFactory { public override object CreateInstance() { return new UnityEngine.Networking.NetworkSystem.NotReadyMessage((nuint)0u); } }
    public sealed class ObjectDestroyMessageFactory : UnityEngine.Internal.InstanceFactory { public override object CreateInstance() { return new UnityEngine.Networking.NetworkSystem.ObjectDestroyMessage((nuint)0u); } }
    public sealed class ObjectSpawnFinishedMessageFactory : UnityEngine.Internal.InstanceFactory { public override object CreateInstance() { return new UnityEngine.Networking.NetworkSystem.ObjectSpawnFinishedMessage((nuint)0u); } }
    public sealed class ObjectSpawnMessageFactory : UnityEngine.Internal.InstanceFactory { public override object CreateInstance() { return new UnityEngine.Networking.NetworkSystem.ObjectSpawnMessage((nuint)0u); } }
    public sealed class ObjectSpawnSceneMessageFactory : UnityEngine.Internal.InstanceFactory { public override object CreateInstance() { return new UnityEngine.Networking.NetworkSystem.ObjectSpawnSceneMessage((nuint)0u); } }
    public sealed class OverrideTransformMessageFactory : UnityEngine.Internal.InstanceFactory { public override object CreateInstance() { return new UnityEngine.Networking.NetworkSystem.OverrideTransformMessage((nuint)0u); } }
    public sealed class OwnerMessageFactory : UnityEngine.Internal.InstanceFactory { public override object CreateInstance() { return new UnityEngine.Networking.NetworkSystem.OwnerMessage((nuint)0u); } }
    public sealed class PeerInfoMessageFactory : UnityEngine.Internal.InstanceFactory { public override object CreateInstance() { return new UnityEngine.Networking.NetworkSystem.PeerInfoMessage((nuint)0u); } }
    /// <summary>
    /// Sits among the message factories but, like the other reserved bindings, overrides nothing
    /// and so inherits CreateInstance from InstanceFactory.
    /// </summary>
    public sealed class ReservedTypeBindingSeven : UnityEngine.Internal.InstanceFactory { }
    public sealed class PeerListMessageFactory : UnityEngine.Internal.InstanceFactory { public override object CreateInstance() { return new UnityEngine.Networking.NetworkSystem.PeerListMessage((nuint)0u); } }
    public sealed class ReadyMessageFactory : UnityEngine.Internal.InstanceFactory { public override object CreateInstance() { return new UnityEngine.Networking.NetworkSystem.ReadyMessage((nuint)0u); } }
    public sealed class RemovePlayerMessageFactory : UnityEngine.Internal.InstanceFactory { public override object CreateInstance() { return new UnityEngine.Networking.NetworkSystem.RemovePlayerMessage((nuint)0u); } }
    /// <summary>
    /// Last factory in the file; like the others it keeps no reference to what it returns, so the
    /// caller alone holds each StringMessage it creates.
    /// </summary>
    public sealed class StringMessageFactory : UnityEngine.Internal.InstanceFactory { public override object CreateInstance() { return new UnityEngine.Networking.NetworkSystem.StringMessage((nuint)0u); } }
}
