/*
 * Builds PortalUID values from an adapter, environment, id and type, optionally adding parameters
 * parsed from a single string, and renders them as text. convertUID is the text form of
 * convertInPortalUID with no parameter string. encode passes non-null values to
 * EncodeDecodeString.encode. Every public member is marked Obsolete in favour of PortalUID.
 */
using System;
using com.ms.com;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.win32;
using com.quavanex.photon.accessor;
using com.quavanex.photon.maths;
using com.quavanex.photon.graphics;
using com.quavanex.photon.events;
using com.quavanex.photon.structures;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsydlg;
using com.quavanex.catjsystem.catjserr;
using com.quavanex.catjsystem.catjsymad;
using com.quavanex.catjsystem.catjsyutl;
using com.quavanex.catjsystem.catjsynot;
using com.quavanex.catjsystem.catjsylm;
using com.quavanex.catjsystem.catjsylmwn;
using com.quavanex.catjsystem.catjsylmutl;
using com.quavanex.catjsystem.catjsylmc5b;
using com.quavanex.catjsystem.catjsynro;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.catjsystem.catjsyvs3ccttraininterface;
using com.quavanex.catjsystem.catjsyhsc;
using com.quavanex.xml;
using System.Runtime.CompilerServices;
using com.quavanex.PPRNBbase.uid;
namespace com.quavanex.PPRNBbase.utils
{
	/// <deprecated> Use {@link PortalUID} instead.
	/// </deprecated>
	/// <summary>
	/// Utility class to conform UID to the definition given by Portal
	/// </summary>
	
	[Obsolete]
	public class UIDConvertor
	{
		/// <deprecated> Use {@link PortalUID} instead.
		/// 
		/// Operation to convert a common UID in UID for Portal
		/// </deprecated>
		[Obsolete]
		public static PortalUID convertInPortalUID(String iAdapter, String iEnvironment, String iId, String iType, String iParams)
		{
			PortalUID uid = PortalUID.getPortalUID(iAdapter, iEnvironment, iId, iType);
			
			// Parameters
			if (iParams != null)
			{
				// ParametersServices.extractParameters splits the raw parameter string into a
				// key/value table. A null table adds nothing, so the UID keeps only its four base
				// parts.
				java.util.Hashtable @params = ParametersServices.extractParameters(iParams);
				if (@params != null)
				{
					java.util.Enumeration keys = @params.keys();
					while (keys.hasMoreElements())
					{
						// Keys and values are cast to String, so a table holding any other type
						// throws here. Parameters are added in the table's enumeration order,
						// which a Hashtable does not fix.
						String key = (String) keys.nextElement();
                        uid.addParameter(key, (String)@params.get(key));
					}
				}
			}
			return uid;
		}
		
		
		
		[Obsolete]
		public static String convertUID(System.String adapter, System.String source, System.String uid, System.String type)
		{
			// Passing null as the parameter string skips the parameter block, so the result
			// reflects only adapter, source, id and type.
			PortalUID corUID = convertInPortalUID(adapter, source, uid, type, null);
			return corUID.ToString();
		}
		
		/// <summary>
		/// Operation to encode the type (replace . by *)
		/// </summary>
		private static String encodeType(String type)
		{
			// Every dot becomes an asterisk, so "a.b.c" gives "a*b*c". Null or dot-free input is
			// returned as it is.
			if ((type != null) && (type.IndexOf('.') != - 1))
				return type.Replace('.', '*');
			
			return type;
		}
		
		[Obsolete]
		public static String encode(String value)
		{
			// A null value short-circuits to null instead of reaching the encoder.
			if (value != null)
				return EncodeDecodeString.encode(value);
			
			return null;
		}
	}
}
