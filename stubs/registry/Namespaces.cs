// Stand-in for the registry namespaces the parts import but take no type from: they only need to exist.
namespace com.quavanex.PPRNBregistry.configuration { internal static class NamespaceMarker { } }
namespace com.quavanex.PPRNBregistry.services.registry { internal static class NamespaceMarker { } }
namespace com.quavanex.PPRNBregistry.security.controller { internal static class NamespaceMarker { } }
namespace com.quavanex.PPRNBregistry.security.ui_mockup { internal static class NamespaceMarker { } }
namespace com.quavanex.PPRNBregistry.misc { internal static class NamespaceMarker { } }
namespace com.quavanex.PPRNBregistry.action.m2oc { internal static class NamespaceMarker { } }
