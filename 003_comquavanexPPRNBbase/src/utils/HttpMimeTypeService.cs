/*
 * Maps a file extension to a MIME type string in one static lookup, and falls back to a generic
 * binary type when the extension is null or not listed.
 */
using System;
using com.ms.vjsharp.lang;

namespace com.quavanex.PPRNBbase.utils {
    //Servlet Utility : return MIME file type depending on file extension.
    //@version $Revision: 1.3 $
    public class HttpMimeTypeService
    {

        public static string getMimeType(string iType)
        {

            // The default is returned as is for null input or for any extension not listed below,
            // for example "zip".
            string header = "application/octet-stream";
            if (iType != null)
            {
                // Lowercasing makes the match case-insensitive, so "PDF" and "pdf" both give
                // application/pdf.
                iType = iType.ToLower();
                // Checks run in order and the first hit wins. Most need an exact match, but the
                // last two use StartsWith, so "xmlx" gives text/xml and "txtfile" gives
                // text/plain.
                if (iType.Equals("xls"))
                    header = "application/vnd.ms-excel";
                else if (iType.Equals("ppt"))
                    header = "application/vnd.ms-powerpoint";
                else if (iType.Equals("doc"))
                    header = "application/msword";
                else if (iType.Equals("gif"))
                    header = "image/gif";
                else if (iType.Equals("pdf"))
                    header = "application/pdf";
                else if (iType.Equals("html"))
                    header = "text/html";
                else if (iType.Equals("htm"))
                    header = "text/html";
                else if (iType.Equals("mht"))
                    header = "message/rfc822";
                else if (iType.Equals("tiff"))
                    header = "image/tiff";
                else if (iType.Equals("tif"))
                    header = "image/tiff";
                else if (iType.Equals("bmp"))
                    header = "image/bmp";
                else if (iType.Equals("jpg"))
                    header = "image/jpeg";
                else if (iType.StartsWith("xml"))
                    header = "text/xml";
                else if (iType.StartsWith("txt"))
                    header = "text/plain";
            }
            return header;

        }

    }
}
