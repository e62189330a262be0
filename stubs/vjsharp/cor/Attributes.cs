// Stand-in for the J# runtime's metadata attributes (com.ms.vjsharp.cor): they carry the Java
// modifiers, thrown exceptions and interfaces of a member or type, and change nothing at run time.
using System;

namespace com.ms.vjsharp.cor
{
    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class JavaFlags : Attribute
    {
        public JavaFlags(int flags) { Flags = flags; }
        public int Flags { get; }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class JavaThrownExceptions : Attribute
    {
        public JavaThrownExceptions(string exceptions) { Exceptions = exceptions; }
        public string Exceptions { get; }
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class JavaInterfaces : Attribute
    {
        public JavaInterfaces(string interfaces) { Interfaces = interfaces; }
        public string Interfaces { get; }
    }

    [AttributeUsage(AttributeTargets.Interface | AttributeTargets.Class, AllowMultiple = false)]
    public sealed class JavaInterface : Attribute
    {
    }

    [AttributeUsage(AttributeTargets.All, AllowMultiple = false)]
    public sealed class InnerAttribute : Attribute
    {
    }
}

namespace com.ms.vjsharp
{
    /// <summary>Marks the J# runtime's root namespace, which the decompiled files import.</summary>
    internal static class NamespaceMarker { }
}

namespace com.ms.vjsharp.io
{
    internal static class NamespaceMarker { }
}

namespace com.ms.vjsharp.net
{
    internal static class NamespaceMarker { }
}

namespace com.ms.vjsharp.win32
{
    internal static class NamespaceMarker { }
}

namespace com.ms.com
{
    internal static class NamespaceMarker { }
}

namespace com.ms.win32
{
    internal static class NamespaceMarker { }
}
