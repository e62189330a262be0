// Stand-in for the framework namespaces the parts import but take no type from: they only need to exist.
namespace com.quavanex.catjsystem.catjsydlg { internal static class NamespaceMarker { } }
namespace com.quavanex.catjsystem.catjserr { internal static class NamespaceMarker { } }
namespace com.quavanex.catjsystem.catjsymad { internal static class NamespaceMarker { } }
namespace com.quavanex.catjsystem.catjsyutl { internal static class NamespaceMarker { } }
namespace com.quavanex.catjsystem.catjsynot { internal static class NamespaceMarker { } }
namespace com.quavanex.catjsystem.catjsylmwn { internal static class NamespaceMarker { } }
namespace com.quavanex.catjsystem.catjsylmutl { internal static class NamespaceMarker { } }
namespace com.quavanex.catjsystem.catjsylmc5b { internal static class NamespaceMarker { } }
namespace com.quavanex.catjsystem.catjsynro { internal static class NamespaceMarker { } }
namespace com.quavanex.catjsystem.catjsyvs3ccttraininterface { internal static class NamespaceMarker { } }
namespace com.quavanex.catjsystem.catjsyhsc { internal static class NamespaceMarker { } }
namespace com.quavanex.xml { internal static class NamespaceMarker { } }
namespace com.quavanex.photon.accessor { internal static class NamespaceMarker { } }
namespace com.quavanex.photon.maths { internal static class NamespaceMarker { } }
namespace com.quavanex.photon.graphics { internal static class NamespaceMarker { } }
namespace com.quavanex.photon.events { internal static class NamespaceMarker { } }
namespace com.quavanex.photon.structures { internal static class NamespaceMarker { } }
