// Stand-in for the registry's PPRViewerServices: the viewer format of a document type, from
// <CATInstallPath>/resources/pprregistry/viewer/ViewerFormats.properties (type in lower case = bits: 1 2D, 2 3D,
// 4 assembly built by the viewer, 8 opened by its native application); an unknown type is 0.
using com.quavanex.catjsystem;

namespace com.quavanex.PPRNBregistry.services.viewer
{
    public class PPRViewerServices
    {
        public static int getViewerFormatType(CATSession iSession, string iType)
        {
            if (iType == null) return 0;
            java.io.File file = CATUtilities.searchFile(AdapterFiles.Env(iSession).getValue("CATInstallPath", null), "resources/pprregistry/viewer/ViewerFormats.properties");
            if (file == null) return 0;
            java.util.Properties formats = new java.util.Properties();
            java.io.InputStream s = new java.io.FileInputStream(file);
            try { formats.load(s); } finally { s.close(); }
            string v = formats.getProperty(iType.ToLowerInvariant());
            return v == null ? 0 : java.lang.Integer.parseInt(v.Trim());
        }

        public static bool isViewerFormatType3D(int iFormatType) { return (iFormatType & 2) != 0; }

        public static bool isViewerFormatNative(CATSession iSession, string iType) { return (getViewerFormatType(iSession, iType) & 8) != 0; }
    }
}
