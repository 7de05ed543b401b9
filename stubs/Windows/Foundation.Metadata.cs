// Stand-in for the Windows Runtime metadata attributes, IStringable and TypeName that a component's
// public classes carry, and for ReadOnlyArrayAttribute, which .NET 10 no longer has. They only mark.
using System;

namespace Windows.Foundation
{
    public interface IStringable
    {
        string ToString();
    }
}

namespace Windows.Foundation.Metadata
{
    public enum ThreadingModel { Both }

    public enum MarshalingType { Agile }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivatableAttribute : Attribute
    {
        public ActivatableAttribute(uint version) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class StaticAttribute : Attribute
    {
        public StaticAttribute(Type type, uint version) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ThreadingAttribute : Attribute
    {
        public ThreadingAttribute(ThreadingModel model) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class VersionAttribute : Attribute
    {
        public VersionAttribute(uint version) { }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class MarshalingBehaviorAttribute : Attribute
    {
        public MarshalingBehaviorAttribute(MarshalingType behavior) { }
    }
}

namespace Windows.UI.Xaml.Interop
{
    /// <summary>
    /// Empty in this stub, unlike the real TypeName, which carries a Name and a Kind.
    /// </summary>
    public struct TypeName { }
}

namespace System.Runtime.InteropServices.WindowsRuntime
{
    [AttributeUsage(AttributeTargets.Parameter)]
    public sealed class ReadOnlyArrayAttribute : Attribute { }
}
