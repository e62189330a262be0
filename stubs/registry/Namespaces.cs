// Stand-in for the registry namespaces the parts import but take no type from: they only need to exist.
namespace com.quavanex.PPRNBregistry.configuration { internal static class NamespaceMarker { } }
namespace com.quavanex.PPRNBregistry.services.registry { internal static class NamespaceMarker { } }
