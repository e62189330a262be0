// Stand-in for the namespace java.awt.@event, which files import without using a type from it.
namespace java.awt.@event
{
    internal static class NamespaceMarkerawtevent { }
}
