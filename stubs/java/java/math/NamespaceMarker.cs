// Stand-in for the namespace java.math, which files import without using a type from it.
namespace java.math
{
    internal static class NamespaceMarkermath { }
}
