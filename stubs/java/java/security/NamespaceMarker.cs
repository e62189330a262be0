// Stand-in for the namespace java.security, which files import without using a type from it.
namespace java.security
{
    internal static class NamespaceMarkersecurity { }
}
