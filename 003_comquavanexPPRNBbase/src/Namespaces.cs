// Namespaces of this library that other parts import without taking a type from them.
namespace com.quavanex.PPRNBbase.util { internal static class NamespaceMarker { } }
namespace com.quavanex.PPRNBbase.status { internal static class NamespaceMarker { } }
namespace com.quavanex.PPRNBbase.application { internal static class NamespaceMarker { } }
namespace com.quavanex.PPRNBbase.internalbase { internal static class NamespaceMarker { } }
namespace com.quavanex.PPRNBbase.mockupeditors { internal static class NamespaceMarker { } }
namespace com.quavanex.PPRNBbase.crypto { internal static class NamespaceMarker { } }
namespace com.quavanex.PPRNBbase.utils.url { internal static class NamespaceMarker { } }
namespace com.quavanex.PPRNBbase.catialink { internal static class NamespaceMarker { } }
namespace com.quavanex.PPRNBbase.communication { internal static class NamespaceMarker { } }
namespace com.quavanex.PPRNBbase.import_plug.exception { internal static class NamespaceMarker { } }
