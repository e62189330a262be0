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
using com.quavanex.PPRNBbase.resource;
using com.quavanex.PPRNBbase.uid;
namespace com.quavanex.PPRNBbase.utils
{
	/// <summary>
	/// Utility class for licensing
	/// </summary>
	
	public class ProductLicenseUtils
	{
		/// <summary>
		/// Return whether a user has right to use product designed by this product name in a
		/// licensing point of view.
		/// This methods considers that the user is logged in.
		/// </summary>
		/// <param name="iProductName">the internal name of the product as defined in a ct
		/// file</param>
		[JavaFlags(25)]
		public static bool checkProductLicense(string iProductName, CATSession iSession)
		{
			// A null session falls back to the current session, so callers may pass null.
			if (iSession == null)
				iSession = CATSession.getCurrentSession();
			
			// With no session at all there is no licence server to ask, so the answer is a plain
			// denial.
			if (iSession == null)
				return false;
			
			
			CATLM LM = CATLicenseServer.getLM(iSession);
			CATLMContext context = CATLicenseServer.getContext (iSession);
			
			// Any missing piece (licence manager, context or product name) ends in false rather
			// than an exception.
			if (LM != null && context != null && iProductName != null)
			{
				// The named product is asked first; the fallback product below grants access to
				// every product.
				if (LM .isProductAuthorized(context, iProductName) == true)
					return true;
				// Pour licencier tout le monde
				if (LM .isProductAuthorized(context, "InternalDS.prd") == true)
					return true;
			}
			// Reached when the session pieces are missing or neither product is authorized.
			return false;
		}
		
		
		/// <summary>
		/// Return whether a user has right to use product designed by this product name in a
		/// licensing point of view.
		/// This methods considers that the user is logged in.
		/// </summary>
		/// <param name="iProductNames">the internal name of the product as defined in a ct
		/// file</param>
		[JavaFlags(25)]
		public static bool checkProductLicenses(String[] iProductNames, CATSession iSession)
		{
			// Same session fallback as checkProductLicense.
			if (iSession == null)
				iSession = CATSession.getCurrentSession();
			
			if (iSession == null)
				return false;
			
			
			CATLM LM = CATLicenseServer.getLM(iSession);
			CATLMContext context = CATLicenseServer.getContext (iSession);
			
			// A null array denies access; an empty array still falls through to the fallback
			// product check.
			if (LM != null && context != null && iProductNames != null)
			{
				// Any single authorized name is enough, so the order of the array only decides
				// which check succeeds first.
				for (int i = 0; i < iProductNames.Length; i++)
				{
					if (LM .isProductAuthorized (context, iProductNames[i]) == true)
						return true;
				}
				// Pour licencier tout le monde
				if (LM .isProductAuthorized(context, "InternalDS.prd") == true)
					return true;
			
			}
			// False only when no listed product and not the fallback product is authorized, or a
			// session piece is missing.
			return false;
		}
	}
}
