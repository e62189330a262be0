/*
 * Loads the viewer format properties file and turns its per-extension keys into SupportedFormat
 * objects. A constructor loads the Properties, either from the install tree of a session or from
 * an explicit path. getFormats then groups keys by the text before their last dot and builds one
 * SupportedFormat per extension. It caches that table so later calls and ToString reuse it.
 */
using System;
using java.io;
using java.util;
using com.quavanex.catjsystem;

namespace com.quavanex.enovtranslationservices.utils
{
    public class SupportedFilesParser
    {
        private Properties props;
        private Hashtable formats;

        /// <summary>
        /// Searches for resources/webviewer/ViewerFormatSupport.properties from CATInstallPath and
        /// throws FileNotFoundException when it is absent. With a null session nothing is loaded,
        /// and a later getFormats call throws NullPointerException.
        /// </summary>
        public SupportedFilesParser(CATSession session)
        {
            if (props == null && session != null)
            {
                String installPath = session.getEnv().getValue("CATInstallPath", ".");
                String fileName = File.separator + "resources" + File.separator + "webviewer" + File.separator + "ViewerFormatSupport.properties";
                File file = CATUtilities.searchFile(installPath, fileName);
                if ((file == null) || (!file.exists()))
                    throw new FileNotFoundException("Supported formats not found in file " + fileName);
                FileInputStream fis = new FileInputStream(file);
                props = new Properties();
                props.load(fis);
                fis.close();
            }
        }

        public SupportedFilesParser(String path)
        {
            FileInputStream fis = new FileInputStream(path);
            props = new Properties();
            props.load(fis);
            fis.close();
        }

        /// <summary>
        /// Built only on the first call. Each key such as "stl.Type" yields extension "stl", so the
        /// several keys of one extension rebuild and overwrite the same entry. A key with more
        /// dots, like "a.b.OS", gives extension "a.b", and a key without a dot is ignored. Changes
        /// made to the Properties after the first call are not seen.
        /// </summary>
        public virtual Hashtable getFormats()
        {
            if (formats == null)
            {
                if (props == null)
                    throw new java.lang.NullPointerException("Null properties");
                Enumeration enu = props.keys();
                formats = new Hashtable();
                while (enu.hasMoreElements())
                {
                    String key = enu.nextElement() as String;
                    if (key.LastIndexOf('.') != -1)
                    {
                        String extension = key.Substring(0, key.LastIndexOf('.'));
                        SupportedFormat format = buildFormat(key.Substring(0, key.LastIndexOf('.')));
                        if (format != null)
                            formats.put(extension, format);
                    }
                }
            }
            return formats;
        }

        /// <summary>
        /// Reads up to five optional keys for one extension. Missing keys fall back to type 1 (3D),
        /// OS "All", not direct, no info and not multi-CAD. For stl.Type=3 and stl.Direct=TRUE, it
        /// yields a direct format that is both 3D and 2D. A non-numeric Type value makes
        /// Int32.Parse throw.
        /// </summary>
        private SupportedFormat buildFormat(String extension)
        {
            if (extension == null)
                return null;
            int type = 1;
            String os = "All";
            bool direct = false;
            String info = null;
            if (props.containsKey(extension + ".Type"))
                type = Int32.Parse((String)props.get(extension + ".Type"));
            if (props.containsKey(extension + ".OS"))
                os = (String)props.get(extension + ".OS");
            if (props.containsKey(extension + ".Direct"))
            {
                java.lang.Boolean isDirect = new java.lang.Boolean((String)props.get(extension + ".Direct"));
                direct = isDirect.booleanValue();
            }
            if (props.containsKey(extension + ".Info"))
                info = (String)props.get(extension + ".Info");
            bool multiCAD = false;
            if (props.containsKey(extension + ".MultiCAD"))
            {
                java.lang.Boolean isMulti = new java.lang.Boolean((String)props.get(extension + ".MultiCAD"));
                multiCAD = isMulti.booleanValue();
            }
            return new SupportedFormat(extension, type, os, direct, info, multiCAD);
        }

        public override String ToString()
        {
            if (formats == null)
                getFormats();
            java.lang.StringBuffer sb = new java.lang.StringBuffer();
            Enumeration enu = formats.keys();
            while (enu.hasMoreElements())
                sb.append(formats.get(enu.nextElement()) + "\n");
            return sb.ToString();
        }

        public virtual Properties getProps()
        {
            return props;
        }
    }
}
