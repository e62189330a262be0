/*
 * Static helpers for the translation service. They decode Base64 payloads, read the viewer format
 * table from the install tree, pick an unused temporary file path under the configured store
 * directory, decide from a URL or UID whether it names an assembly, and write bytes to a file. The
 * helpers share no state; getSupportedFiles and getTemporaryFile read their settings from the
 * CATSession passed in.
 */
using System;
using java.io;
using java.util;

using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsysso;
using com.quavanex.PPRNBbase.uid;

namespace com.quavanex.enovtranslationservices.utils
{
    public class ENOVTranslationUtils
    {
        public static sbyte[] decodeBase64(String encodedData)
        {
            return CATBase64Utils.decode(encodedData);
        }

        /// <summary>
        /// Reads the same properties file as SupportedFilesParser, but line by line. The first
        /// =-separated token is the key, and its value is Boolean true if any later token equals
        /// DIRECT ignoring case. For example, "stl.Direct=direct" maps "stl.Direct" to true and
        /// "stl.Type=1" maps to false. Blank lines are skipped, and a repeated key keeps the last
        /// line's value. Read errors are printed and the entries gathered so far are returned; null
        /// comes back only for a null session or a file that is not found.
        /// </summary>
        public static Hashtable getSupportedFiles(CATSession session)
        {
            if (session == null)
                return null;
            String installPath = session.getEnv().getValue("CATInstallPath", ".");
            String sep = File.separator;
            String fileName = sep + "resources" + sep + "webviewer" + sep + "ViewerFormatSupport.properties";
            File file = CATUtilities.searchFile(installPath, fileName);
            if (file == null)
            {
                Console.WriteLine("Supported formats not found in file " + fileName);
                return null;
            }
            Hashtable hash = new Hashtable();
            BufferedReader reader = null;
            String line;
            StringTokenizer st;
            String ext;
            java.lang.Boolean type;
            String value;
            try
            {
                reader = new BufferedReader(new FileReader(file));
                line = reader.readLine();
                while (line != null)
                {
                    st = new StringTokenizer(line, "=");
                    if (st.hasMoreElements())
                    {
                        ext = st.nextToken();
                        type = new java.lang.Boolean(false);
                        while (st.hasMoreElements())
                        {
                            value = st.nextToken();
                            if (value != null && value.Length > 0 && value.ToUpper().Equals("DIRECT"))
                                type = new java.lang.Boolean(true);
                        }
                        hash.put(ext, type);
                    }
                    line = reader.readLine();
                }
            }
            catch (FileNotFoundException fnfe)
            {
                Console.WriteLine("File not found : " + fileName);
            }
            catch (IOException ioe)
            {
                Console.WriteLine("I/O exception while reading " + fileName);
            }
            finally
            {
                // Closing is attempted whether or not reading failed, and a close error is
                // swallowed so the collected table is still returned.
                if (reader != null)
                {
                    try
                    {
                        reader.close();
                    }
                    catch (IOException)
                    {
                    }
                }
            }
            return hash;
        }

        /// <summary>
        /// Builds &lt;timestamp&gt;.&lt;number&gt;&lt;extension&gt; under TSStorePath, using local
        /// time to the second and a number from java.util.Random. The path is only checked, not
        /// created, so the caller must create the file. A missing or nonexistent store path throws
        /// FileNotFoundException before any name is built.
        /// </summary>
        public static String getTemporaryFile(String extension, CATSession curSession)
        {
            String pathTmp = curSession.getProperty("TSStorePath") as String;
            if (pathTmp == null)
                throw new FileNotFoundException("The TSStorePath variable was not valued. Please configure it via the Administration panel in : Viewer -> Document Tessellation Utility");
            File f = new File(pathTmp);
            if (!f.exists())
                throw new FileNotFoundException("The path given in the TSStorePath variable does not exist. Please enter a valid path in the Administration panel in : Viewer -> Document Tessellation Utility");
            if (!pathTmp.EndsWith(File.separator))
                pathTmp = pathTmp + File.separator;
            // A null extension gives a name ending in the number, while "stl" and ".stl" both
            // become ".stl".
            if (extension == null)
                extension = "";
            else if (!extension.StartsWith("."))
                extension = "." + extension;
            java.util.Random random = new java.util.Random();
            int rand1 = random.nextInt();

            // A value past six digits is cut to its last five, for example 1234567890 becomes
            // 67890; values up to 999999 are kept, and negative ones keep their sign. The absolute
            // value is taken as a long, so int.MinValue does not overflow.
            if (Math.Abs((long)rand1) > 999999)
            {
                String rand1String = "" + Math.Abs((long)rand1);
                rand1String = rand1String.Substring(rand1String.Length - 5);
                rand1 = Int32.Parse(rand1String);
            }

            String timeStamp = DateTime.Now.ToString("yyyyMMddHHmmss");

            String tmpBaseFileName = timeStamp + "." + rand1 + extension;
            File file = new File(pathTmp + tmpBaseFileName);
            // On a clash, a second number is drawn for the same timestamp. Here the limit is
            // 99999, so values from 100000 up are also cut to their last five digits; for example,
            // 456789 becomes 56789.
            if (file.exists())
            {
                random = new java.util.Random();
                rand1 = random.nextInt();

                if (Math.Abs((long)rand1) > 99999)
                {
                    String rand1String = "" + Math.Abs((long)rand1);
                    rand1String = rand1String.Substring(rand1String.Length - 5);
                    rand1 = Int32.Parse(rand1String);
                }

                tmpBaseFileName = timeStamp + "." + rand1 + extension;

                file = new File(pathTmp + tmpBaseFileName);
                // If the second name also exists, the whole method runs again. The extension
                // passed on already starts with a dot, so no second dot is added.
                if (file.exists())
                {
                    Console.WriteLine("Tried to create " + file.getAbsolutePath() + " but it already exists. Retrying...");
                    return getTemporaryFile(extension, curSession);
                }
            }
            return file.getAbsolutePath();
        }

        /// <summary>
        /// Two forms are recognised. Text starting with UID/ is converted to a PortalUID and counts
        /// as an assembly when its type is catpslayout or catproduct in any case; a failed
        /// conversion or a missing type gives false. Any other URL is judged by the extension after
        /// the last dot before any ?. So "parts/top.CATProduct?rev=2" is true, while
        /// "a.txt?f=b.catproduct" reads "txt" and is false.
        /// </summary>
        public static bool isAssembly(String url)
        {
            if (url == null)
                return false;
            if (url.Substring(0, 4).Equals("UID/"))
            {
                PortalUID UID = PortalUIDServices.convertToUID(url);
                if (UID == null)
                    return false;
                String type = UID.getType();
                if (type == null)
                    return false;
                if (type.ToLower().Equals("catpslayout") || type.ToLower().Equals("catproduct"))
                    return true;
                return false;
            }
            // end marks where the path part stops: at the ? position, or at the string length when
            // there is no query.
            int end = url.IndexOf("?");
            int lastDot = -1;
            if (end == -1)
            {
                lastDot = url.LastIndexOf(".");
                end = url.Length;
            }
            else
                lastDot = url.Substring(0, end).LastIndexOf(".");

            if (lastDot != -1)
            {
                String extension = url.Substring(lastDot + 1, end - lastDot - 1).ToLower();
                if ("catpslayout".Equals(extension) || "catproduct".Equals(extension))
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Returns true only when the write finished and the file exists afterwards. A missing
        /// directory or an I/O error is printed and reported as false rather than thrown.
        /// </summary>
        public static bool saveFileFromData(File destinationFile, sbyte[] data)
        {
            try
            {
                FileOutputStream fos = new FileOutputStream(destinationFile);
                fos.write(data);
                fos.close();
            }
            catch (FileNotFoundException fnfe)
            {
                Console.WriteLine("Problem : file " + destinationFile.getAbsolutePath() + " not found.");
                return false;
            }
            catch (IOException ioe)
            {
                Console.WriteLine("I/O problem when attempting to write file " + destinationFile.getAbsolutePath());
                return false;
            }
            if (destinationFile.exists())
                return true;
            Console.WriteLine("Problem : file " + destinationFile.getAbsolutePath() + " not written.");
            return false;
        }
    }
}
