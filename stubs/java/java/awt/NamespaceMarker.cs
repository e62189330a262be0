// Stand-in for the namespace java.awt, which files import without using a type from it.
namespace java.awt
{
    internal static class NamespaceMarkerawt { }
}
