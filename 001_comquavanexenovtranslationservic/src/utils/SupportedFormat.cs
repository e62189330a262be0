/*
 * A value object for one viewable file extension. It holds the format kind as a bit mask, the OS
 * the format is limited to, whether it is read natively, an optional note and multi-CAD support.
 * SupportedFilesParser fills every field through the full constructor, while the short constructor
 * keeps the field-initializer defaults. is3D, is2D, isAssembly and getTypeAsString all test bits
 * of the same type value, so one format can be several kinds at once.
 */
using System;

namespace com.quavanex.enovtranslationservices.utils
{
    public class SupportedFormat
    {
        private String extension;

        /// <summary>
        /// A bit mask of the FORMAT_TYPE_ flags; it stays 1 (3D) unless a constructor or setType
        /// changes it.
        /// </summary>
        private int type = 1;
        private String OS = "All";
        private bool direct = false;
        private String info;
        private bool multiCAD = false;

        public const int FORMAT_TYPE_3D = 1;
        public const int FORMAT_TYPE_2D = 2;
        public const int FORMAT_TYPE_ASM = 4;
        public const int FORMAT_TYPE_ASM_2D = 8;

        public const String FORMAT_OS_WINDOWS = "Windows";
        public const String FORMAT_OS_UNIX = "Unix";
        public const String FORMAT_OS_ALL = "All";

        /// <summary>
        /// Numeric OS codes, equal to ENOVTranslationServicesParser.OS_WINDOWS, OS_UNIX and OS_ALL.
        /// </summary>
        public const int FORMAT_OS_WINDOWS_INT = 1;
        public const int FORMAT_OS_UNIX_INT = 2;
        public const int FORMAT_OS_ALL_INT = 0;

        public SupportedFormat(String extension, int type, String os, bool isDirect, String info, bool isMultiCAD)
        {
            this.extension = extension;
            this.type = type;
            OS = os;
            direct = isDirect;
            this.info = info;
            multiCAD = isMultiCAD;
        }

        public SupportedFormat(String ext)
        {
            extension = ext;
            info = null;
        }

        public virtual String getInfo()
        {
            return info;
        }

        public virtual void setInfo(String info)
        {
            this.info = info;
        }

        public virtual bool isDirect()
        {
            return direct;
        }

        public virtual void setDirect(bool isDirect)
        {
            direct = isDirect;
        }

        public virtual String getOS()
        {
            return OS;
        }

        /// <summary>
        /// The comparison is exact and case-sensitive. Only "Windows" and "Unix" map to 1 and 2;
        /// "windows", "Linux" and "All" all give 0.
        /// </summary>
        public virtual int getOSAsInt()
        {
            if (OS.Equals(FORMAT_OS_WINDOWS))
                return FORMAT_OS_WINDOWS_INT;
            if (OS.Equals(FORMAT_OS_UNIX))
                return FORMAT_OS_UNIX_INT;
            return FORMAT_OS_ALL_INT;
        }

        public virtual void setOS(String os)
        {
            OS = os;
        }

        public virtual int getType()
        {
            return type;
        }

        public virtual void setType(int type)
        {
            this.type = type;
        }

        /// <summary>
        /// Joins the set kinds with /. For example, type 3 gives "3D/2D", type 12 gives "Assembly"
        /// only once because 4 and 8 share one label, and 0 gives an empty string.
        /// </summary>
        public virtual String getTypeAsString()
        {
            String typeStr = "";
            if ((type & 1) == 1)
                typeStr = "3D";
            if ((type & 2) == 2)
            {
                if (typeStr != "")
                    typeStr = typeStr + "/";
                typeStr = typeStr + "2D";
            }
            if ((type & 4) == 4 || (type & 8) == 8)
            {
                if (typeStr != "")
                    typeStr = typeStr + "/";
                typeStr = typeStr + "Assembly";
            }
            return typeStr;
        }

        public virtual String getExtension()
        {
            return extension;
        }

        public virtual bool is3D()
        {
            if ((type & 1) == 1)
                return true;
            return false;
        }

        public virtual bool is2D()
        {
            if ((type & 2) == 2)
                return true;
            return false;
        }

        /// <summary>
        /// Either assembly bit counts, so types 4, 8 and 5 are all assemblies.
        /// </summary>
        public virtual bool isAssembly()
        {
            if ((type & 4) == 4 || (type & 8) == 8)
                return true;
            return false;
        }

        /// <summary>
        /// Produces one line per format, for example "stl : 3D, native, All OS" for a direct 3D
        /// format. When info is present, it is appended after a comma.
        /// </summary>
        public override String ToString()
        {
            String rc = null;
            if (direct)
                rc = extension + " : " + getTypeAsString() + ", native, " + OS + " OS";
            else
                rc = extension + " : " + getTypeAsString() + ", not native, " + OS + " OS";
            if (info != null)
                rc = rc + ", " + info;
            return rc;
        }

        public virtual bool isMultiCAD()
        {
            return multiCAD;
        }

        public virtual void setMultiCAD(bool isMultiCAD)
        {
            multiCAD = isMultiCAD;
        }
    }
}
