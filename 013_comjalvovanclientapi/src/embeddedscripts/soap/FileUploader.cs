/*
 * Uploads one local file to a fixed URL as a single-part multipart/form-data POST, then returns a
 * string read from the XML reply. The constructor only stores the URL. Each upload call opens its
 * own HttpURLConnection, writes the part header, streams the file bytes, writes the closing
 * boundary, and then reads the status and the first line of the reply. A non-200 status or a
 * SOAP-ENV:Fault element in the reply is thrown as an exception; otherwise the text of a nested
 * node is returned.
 */
using System;


namespace com.jalvovan.client.api.embeddedscripts.soap
{
	
	/// <summary>
	/// <p>Title: File Uploader</p>
	/// </summary>
	public class FileUploader
	{
		
		/// <summary>
		/// The target URL to send a file to.
		/// </summary>
		private System.String targetURL;
		
		/// <summary>
		/// Initializes a new instance of the FileUploader class.
		/// </summary>
		/// <param name="targetURL">The target URL to send a file to.</param>
		public FileUploader(System.String targetURL)
		{
			this.targetURL = null;
			this.targetURL = targetURL;
		}
		
		/// <summary>
		/// Upload a file.
		/// </summary>
		/// <param name="filename">The full name of the file.</param>
		/// <returns>The upload status.</returns>
		public virtual System.String upload(System.String filename)
		{
			
			int bufsize = 1000000;
			int filelimit = 5000000;
			
			System.String boundary = "---------------------------7d12198401fa";
			java.io.File upFile = new java.io.File(filename);
			// The buffer is a quarter of the file size, so a 10,000,000-byte file is read in
			// 2,500,000-byte chunks; any file above 20,000,000 bytes has a quarter past the limit
			// and is capped at 5,000,000.
			bufsize = (int) (upFile.length() / 4);
			if (bufsize > filelimit)
				bufsize = 5000000;

			// Files under 4 bytes give a zero quarter, so the buffer takes the whole length (3
			// bytes gives 3); an empty file leaves a zero-length buffer, and the loop below writes
			// nothing.
			if (bufsize == 0)
				bufsize = (int) upFile.length();
			System.Text.StringBuilder head = new System.Text.StringBuilder();
			head.Append("--" + boundary + "\r\n");
			head.Append("Content-Disposition: form-data; name=\"thefile\"; filename=\"" + upFile.getName() + "\"\r\n");
			head.Append("Content-Type" + ": application/octet-stream\r\n");
			System.String bottom = "\r\n";
			bottom = bottom + "--" + boundary + "--\r\n";
			
			java.io.PrintWriter os = null;
			java.io.BufferedReader ir = null;
			
			java.net.URL url = new java.net.URL(targetURL);
			java.net.HttpURLConnection con = (java.net.HttpURLConnection) url.openConnection();
			con.setRequestMethod("POST");
			
			con.setRequestProperty("Content-Type", "multipart/form-data; boundary=" + boundary);
			
			con.setRequestProperty("Content-Length", java.lang.Long.toString(head.ToString().Length + upFile.length() + bottom.Length));
			
			con.setRequestProperty("Cache-Control", "no-cache");
			con.setDoInput(true);
			con.setDoOutput(true);
			
			java.io.OutputStream os2 = con.getOutputStream();
			
			os = new java.io.PrintWriter(os2);
			
			os.println(head.ToString());
			os.flush();
			
			java.io.FileInputStream inp = new java.io.FileInputStream(upFile);
			
			sbyte[] buffer = new sbyte[bufsize];
			int count = inp.read(buffer);
			while (count > 0)
			{
				// File bytes go straight to the raw stream and bypass the PrintWriter, so they are
				// not character-encoded; the writer is flushed before and after them so the header
				// and trailer text stay in order around the bytes.
				os2.write(buffer, 0, count);
				count = inp.read(buffer);
			}
			os2.flush();
			inp.close();
			
			os.println(bottom);
			os.flush();
			
			ir = new java.io.BufferedReader(new java.io.InputStreamReader(con.getInputStream()));
			
			// Read response
			int HTTPStatus = con.getResponseCode();
			System.String HTTPResponse = con.getResponseMessage();
			
			if (HTTPStatus != com.jalvovan.client.api.embeddedscripts.soap.SOAPConstants.HEADERVAL_STATUS_CODE_OK)
			{
				ir.close();
				throw new java.lang.Exception("HTTP error " + HTTPStatus + ": " + HTTPResponse);
			}
			
			// Only the first line of the reply is parsed.
			System.String body = ir.readLine();
			ir.close();
			
			// Create XMLReader
			com.quavanex.xmlparser.xmlutils.XMLReader reader = new com.quavanex.xmlparser.xmlutils.XMLReader();
			// Whitespace text nodes are kept, and they count as children in the getFirstChild
			// chain at the end.
			reader.setFeature("http://apache.org/xml/features/dom/include-ignorable-whitespace", true);


			// Create an InputSource from the buffer.
			java.io.StringReader bodyStringReader = new java.io.StringReader(body);
			org.xml.sax.InputSource bodyInputSource = new org.xml.sax.InputSource(bodyStringReader);
			// Parse the SOAP message.
			reader.parse(bodyInputSource);
			
			org.w3c.dom.NodeList faultList = null;
			
			faultList = reader.getDocument().getElementsByTagName(com.jalvovan.client.api.embeddedscripts.soap.SOAPConstants.SOAP_FAULT);
			if (faultList.getLength() != 0)
			{
				// fault message, so generate the appropriate exception
				SOAPFault fault = SOAPResponse.unmarshalFault(reader.getDocument());
				throw new SOAPException(fault, fault.getDescription());
			}


			// Takes the first child of the first child of the first child of the root; for
			// Envelope, Body, result element, this is the result element's text.
			return reader.getDocument().getDocumentElement().getFirstChild().getFirstChild().getFirstChild().getNodeValue();
		}
	}
}
