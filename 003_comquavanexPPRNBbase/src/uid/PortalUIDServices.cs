/*
 * Converts object identifiers to and from the encoded strings used inside portal UIDs, encoding or
 * decoding each piece with EncodeDecodeString. convertID encodes an id and optional type, and for
 * the "Classic VPM1" adapter it splits ids of known lengths into '#'-joined encoded segments.
 * extractID undoes that encoding, and convertToUID parses a whole UID string into adapter, source,
 * id, type and trailing parameters to build a PortalUID. Every member is static, and the only
 * shared state is the trace monitor.
 */
using System;
using System.Text;

namespace com.quavanex.PPRNBbase.uid
{
	public class PortalUIDServices
	{

		private static com.quavanex.catjsystem.catjsymonitor.CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATMonitorServices.createTrace("PPR/PortalUIDServices");

		/// <summary>
		/// Returns null if id or adapter is null. The type, when given, is appended after a '.'
		/// separator.
		/// </summary>
		public static string convertID(string adapter, string environment, string id, string type)
		{
			String cvt_id = null;

			if ((id == null) || (adapter == null))
			{
				Console.WriteLine("convertInPortalid id[" + id + "] Adapter=[" + adapter + "]");
				return null;
			}

			if (adapter.Equals("Classic VPM1"))
			{
				// A 66-character id is cut at 8, 16, 34 and 50 into segments of 8, 8, 18, 16 and
				// 16 characters, each encoded separately.
				if (id.Length == 66)
				{
					cvt_id = com.quavanex.PPRNBbase.utils.EncodeDecodeString.encode(id.Substring(0, (8) - (0))) + "#";
					cvt_id = cvt_id + com.quavanex.PPRNBbase.utils.EncodeDecodeString.encode(id.Substring(8, (16) - (8))) + "#";
					cvt_id = cvt_id + com.quavanex.PPRNBbase.utils.EncodeDecodeString.encode(id.Substring(16, (34) - (16))) + "#";
					cvt_id = cvt_id + com.quavanex.PPRNBbase.utils.EncodeDecodeString.encode(id.Substring(34, (50) - (34))) + "#";
					cvt_id = cvt_id + com.quavanex.PPRNBbase.utils.EncodeDecodeString.encode(id.Substring(50));
				}
				else
					if (id.Length == 82)
					{
						cvt_id = com.quavanex.PPRNBbase.utils.EncodeDecodeString.encode(id.Substring(0, (8) - (0))) + "#";
						cvt_id = cvt_id + com.quavanex.PPRNBbase.utils.EncodeDecodeString.encode(id.Substring(8, (16) - (8))) + "#";
						cvt_id = cvt_id + com.quavanex.PPRNBbase.utils.EncodeDecodeString.encode(id.Substring(16, (34) - (16))) + "#";
						cvt_id = cvt_id + com.quavanex.PPRNBbase.utils.EncodeDecodeString.encode(id.Substring(34, (50) - (34))) + "#";
						cvt_id = cvt_id + com.quavanex.PPRNBbase.utils.EncodeDecodeString.encode(id.Substring(50, (66) - (50))) + "#";
						cvt_id = cvt_id + com.quavanex.PPRNBbase.utils.EncodeDecodeString.encode(id.Substring(66));
					}
					else
						cvt_id = com.quavanex.PPRNBbase.utils.EncodeDecodeString.encode(id);
			}
			else
				cvt_id = com.quavanex.PPRNBbase.utils.EncodeDecodeString.encode(id);
			// Dots in the type become '*', so the type part added after the last '.' contains no
			// dot itself.
			if (type != null)
				return cvt_id + "." + encodeType(type);

			return cvt_id;
		}

		/// <summary>
		/// iVal true means the input still carries a ".type" suffix, which is removed first. A null
		/// input returns null.
		/// </summary>
		public static string extractID(string iAdapter, string iCvtId, bool iVal)
		{
			if (iCvtId == null)
				return null;
			if ("Classic VPM1".Equals(iAdapter))
			{
				if (iVal)
				{
					int idx = iCvtId.LastIndexOf(".");
					if (idx != -1)
						iCvtId = iCvtId.Substring(0, (idx) - (0));
				}

				// An input with no '#' is decoded once. If the decoded text still has no '#', it
				// is the final id.
				if (iCvtId.IndexOf("#") == -1)
				{
					iCvtId = com.quavanex.PPRNBbase.utils.EncodeDecodeString.decode(iCvtId);

					if (iCvtId.IndexOf("#") == -1)
						return iCvtId;
				}

				// Joins all '#'-separated tokens with the separators removed, then decodes the
				// joined string once more. StringTokenizer skips empty tokens, so repeated '#'
				// characters are ignored.
				java.util.StringTokenizer stringtokenizer = new java.util.StringTokenizer(iCvtId, "#");
				String tmpId = "";
				do 
				{
					if (!stringtokenizer.hasMoreTokens())
						break;
					String s = stringtokenizer.nextToken();
					tmpId += s;
				}
				while (true);

				return com.quavanex.PPRNBbase.utils.EncodeDecodeString.decode(tmpId);
			}
			// For other adapters, the '.'-suffix is dropped only when iVal is set, and the rest is
			// decoded.
			if (iVal)
			{
				return splitIDAndType(iCvtId);
			}
			
			return com.quavanex.PPRNBbase.utils.EncodeDecodeString.decode(iCvtId);
		}

		/// <summary>
		/// Returns an empty string for null input or text that PortalUID.isUIDFormat rejects.
		/// </summary>
		public static string getType(string iPortalUIDString)
		{
			_trace.traceText("getType[" + iPortalUIDString + "]");
			if ((iPortalUIDString != null) && PortalUID.isUIDFormat(iPortalUIDString))
			{
				PortalUID _auxPU = PortalUID.getPortalUID(iPortalUIDString);
				return _auxPU.getType();
			}
			return "";
		}

		/// <summary>
		/// Returns null unless the data passes the UID format check and has both an adapter and a
		/// source segment. For example, text after the first four characters of "A/S/ID.T?p" yields
		/// adapter A, source S, id ID, type T and parameters p.
		/// </summary>
		public static PortalUID convertToUID(string data)
		{
			PortalUID portalUID = null;

			if (PortalUID.isUIDFormat(data))
			{
				int iP = data.IndexOf("?");

				String @params = null;

				if (iP != -1)
				{
					@params = data.Substring(iP + 1);

					data = data.Substring(0, iP);
				}

				String adapter = null;
				String source = null;

				// Drops the first four characters, which come before the adapter.
				data = data.Substring(4);

				_trace.traceText("getUID _uid(0)=" + data);

				int idx = data.IndexOf("/");

				int idx1 = -1;
				if (idx != -1)
				{
					adapter = data.Substring(0, (idx) - (0));
					data = data.Substring(idx + 1);

					_trace.traceText("s_adapter=" + adapter);

					idx1 = data.IndexOf("/");
					if (idx1 != -1)
						source = data.Substring(0, (idx1) - (0));
					_trace.traceText("s_source=" + source);
				}

				_trace.traceText("idx1=" + idx + " idx2=" + idx1);

				if ((idx != -1) && (idx1 != -1))
				{
					String id = data.Substring(idx1 + 1);

					String type = "";

					idx = id.LastIndexOf(".");

					String cvt_id = id;
					// With no '.', the type stays an empty string and is still decoded.
					if (idx != -1)
					{
						type = id.Substring(idx + 1);

						cvt_id = id.Substring(0, (idx) - (0));
					}

					_trace.traceText("convertToUID _id=" + cvt_id + " _type=" + type);

					String decoded_adapter = com.quavanex.PPRNBbase.utils.EncodeDecodeString.decode(adapter);

					String decoded_id = null;
					// Classic VPM1 ids go through extractID with iVal false, because the type was
					// already cut off above.
					if ("Classic VPM1".Equals(decoded_adapter))
						decoded_id = extractID(decoded_adapter, cvt_id, false);
					else
						decoded_id = com.quavanex.PPRNBbase.utils.EncodeDecodeString.decode(cvt_id);

					portalUID = PortalUID.getPortalUID(decoded_adapter, com.quavanex.PPRNBbase.utils.EncodeDecodeString.decode(source), decoded_id, com.quavanex.PPRNBbase.utils.EncodeDecodeString.decode(type));

					if (@params != null)
						portalUID.parameters = new java.lang.StringBuffer(@params);
				}
			}
			return portalUID;
		}

		/// <summary>
		/// Cuts at the last '.' and decodes only the id part.
		/// </summary>
		private static string splitIDAndType(string cvt_id)
		{
			int idx = cvt_id.LastIndexOf(".");
			if (idx != -1)
				return com.quavanex.PPRNBbase.utils.EncodeDecodeString.decode(cvt_id.Substring(0, (idx) - (0)));
			return com.quavanex.PPRNBbase.utils.EncodeDecodeString.decode(cvt_id);
		}

		private static string encodeType(string type)
		{

			if ((type != null) && (type.IndexOf(".") != -1))
			{
				return type.Replace('.', '*');
			}
			return type;
		}

		public PortalUIDServices()
		{
		}
	}
}
