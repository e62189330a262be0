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
	/// <deprecated> Use {@link PortalUIDServices} instead.
	/// </deprecated>
	
	[Obsolete]
	public class UIDServices
	{
		/// <deprecated> Use {@link PortalUIDServices#getType(String)} instead.
		/// 
		/// To obtain the UIDType of the given uid
		/// </deprecated>
		
		[Obsolete]
		public static System.String getType(System.String uid)
		{
			// Thin wrapper kept for older callers; all behaviour lives in PortalUIDServices.
			return PortalUIDServices.getType(uid);
		}
		
		
		/// <deprecated> Use {@link PortalUID#isUIDFormat(String)} instead.
		/// 
		/// To know if the process is UID compatible
		/// </deprecated>
		
		[Obsolete]
		public static bool isUniversalIDFormat(String uid)
		{
			return PortalUID.isUIDFormat(uid);
		}
		
		
		/// <deprecated> Use {@link PortalUIDServices#convertToUID(String)} instead.
		/// 
		/// To obtain a UID respecting the standard
		/// </deprecated>
		
		[Obsolete]
		public static PortalUID getUID(String uid)
		{
			return PortalUIDServices.convertToUID(uid);
		}
		
		/// <deprecated> Use {@link PortalUIDServices#getType(String[])} instead.
		/// 
		/// To obtain the UIDType of the given uid list
		/// </deprecated>
		
		public static System.String[] getTypes(System.String[] uid)
		{
			// A null input gives null, an empty array gives an empty array, and each result keeps
			// the index of its input UID.
			if (uid != null)
			{
				System.String[] types = new System.String[uid.Length];
				{
					int len = uid.Length;
					{
						int i = 0;
						
						while (i < len)
						{
							types[i] = getType(uid[i]);
							i += 1;
						}
					}
				}
				
				return types;
			}
			
			return null;
		}
	}
}
