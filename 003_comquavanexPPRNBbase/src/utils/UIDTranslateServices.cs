/*
 * Finds the ITranslateService that turns a PortalUID into a translated string, chosen by the UID's
 * adapter and an optional 2D or 3D variant. Adapter IDs are mapped to class names through a shared
 * table. That table is loaded on a lookup while it is still null, from the ".settings" files found
 * under the install path's resources/convertor folder. getTranslateInstance then turns the chosen
 * name into a service. The translate overloads log through the shared _trace monitor and return
 * null when no service is found; calls without a session use the current one.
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
using com.quavanex.PPRNBbase.exception;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.resource;
using com.quavanex.PPRNBbase.uid;
namespace com.quavanex.PPRNBbase.utils
{
	/// <summary>
	/// Logical Class which allows to use ITranslateService Interface
	/// </summary>
	
	public partial class UIDTranslateServices
	{
		
		/// <deprecated> Use {@link PortalUID} instead.
		/// </deprecated>
		[Obsolete]
		public static System.String translate(CATSession session, PortalUID uid)
		{
			// The deprecated overload asks for translate type 0, so only the plain adapter key is
			// looked up.
			ITranslateService translator = getTranslateServiceFor(session, uid.getAdapter());
			
			if (translator != null)
			{
				_trace.traceText(new java.lang.StringBuffer("ITranslateService [").append(uid.getAdapter()).append("] not null").ToString());
            return translator.translate(uid);
         }
         return null;
      }

      /// <summary>
      /// These are the values the typed overloads recognise; any other number, such as 0, falls to
      /// the default branch of getTranslateServiceFor.
      /// </summary>
      public const int TRANSLATE_2D_SERVICE = 2;
      public const int TRANSLATE_3D_SERVICE = 3;

      public static System.String translate(CATSession session, int iTranslateType, PortalUID uid)
      {
         // With either constant, a suffixed key is tried first and the plain adapter key second.
         ITranslateService translator = getTranslateServiceFor(session, uid.getAdapter(), iTranslateType);

         if (translator != null)
         {
            _trace.traceText(new java.lang.StringBuffer("ITranslateService [").append(uid.getAdapter()).append("] not null").ToString());
            return translator.translate(uid);
         }
         return null;
      }
		
		/// <deprecated> Use {@link PortalUID} instead.
		/// </deprecated>
		[Obsolete]
		public static System.String translate(PortalUID uid)
		{
			return UIDTranslateServices.translate(CATSession.getCurrentSession(), uid);
		}
		
		

        private const System.String COMPONENT_NAME = "PPRNBbase";
        private static CATIMonitor _trace = CATMonitorServices.createTrace(COMPONENT_NAME + "/UIDTranslateServices");
        
        /// <summary>
        /// Properties of translateClassNames
        /// </summary>
        
        private static java.util.Hashtable translateClass;
        
        /// <summary>
        /// Synchronized on the type, so threads reaching a lookup together do not load the files at
        /// once. The table stays null when no file is found, so the next lookup tries the load
        /// again.
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        private static bool initFileProperties(CATSession session)
        {
            String fs = java.lang.System.getProperty("file.separator");
            String[] files = CATUtilities.searchFileNames(session.getEnv().getValue("CATInstallPath", null), 
                new java.lang.StringBuffer("resources").append(fs).append("convertor").append(fs).ToString(), ".settings");
            if (files != null && files.Length > 0)
            {
                translateClass = new java.util.Hashtable();
                for (int i = 0; i < files.Length; i++)
                {
                        
                    try
                    {
                        _trace.traceText(new java.lang.StringBuffer("init file properties [").append(files[i]).append("]").ToString());
                            
                        // Each found name is reopened as "convertor" + separator + name +
                        // ".settings". All keys from all files go into one table, so a key
                        // repeated in a later file replaces the earlier value.
                        JExtProperties prop = new JExtProperties(
                            new java.lang.StringBuffer("convertor").append(fs).append(files[i]).append(".settings").ToString(), null);
                            
                        java.util.Enumeration keys = prop.keys();
                        while (keys.hasMoreElements())
                        {
                            String key = (String) keys.nextElement();
                            translateClass.put(key, prop.get(key));
                        }
                    }
                    catch (java.io.IOException e)
                    {
                        // A file that fails to read is printed and skipped. The method still
                        // returns true, leaving the table with whatever the other files supplied.
                        e.printStackTrace();
                    }
                }
                return true;
            }
            return false;
        }
        
        
        private static String getTranslateClass(CATSession session, String adapterID)
        {
            // The table is loaded on first use. If no files are found, an empty string is
            // returned; an adapter key absent from a loaded table gives null.
            if ((translateClass == null) && !initFileProperties(session))
            {
                return "";
            }
            return (String) translateClass.get(adapterID);
        }

        public static ITranslateService getTranslateServiceFor(CATSession iSession, String iAdapterID, int iTranslateType)
        {
            ITranslateService translateService = null;
            String tranlateClassName = null;
            // Spaces become plus signs before any lookup, so adapter "My Adapter" is searched as
            // "My+Adapter". A null ID throws here.
            String adapterId = iAdapterID.Replace(' ', '+');

            System.Console.Error.WriteLine(new java.lang.StringBuffer("getTranslateServiceFor iAdapterID=")
                .append(adapterId).append(" iTranslateType=").append(iTranslateType).ToString());

            switch (iTranslateType)
            {
                    
                case TRANSLATE_2D_SERVICE: 
                    // For adapter "A" and type 2, the key "A_2D" is tried first, and the plain "A"
                    // entry applies only if it is absent. The 3D branch does the same with "_3D".
                    tranlateClassName = UIDTranslateServices.getTranslateClass(iSession, new java.lang.StringBuffer(adapterId).append("_2D").ToString());
                    if (tranlateClassName == null)
                        tranlateClassName = UIDTranslateServices.getTranslateClass(iSession, adapterId);
                    break;
                    
                case TRANSLATE_3D_SERVICE: 
                    tranlateClassName = UIDTranslateServices.getTranslateClass(iSession, new java.lang.StringBuffer(adapterId).append("_3D").ToString());
                    if (tranlateClassName == null)
                        tranlateClassName = UIDTranslateServices.getTranslateClass(iSession, adapterId);
                    break;

                default:
                    tranlateClassName = UIDTranslateServices.getTranslateClass(iSession, adapterId);
                    System.Console.Error.WriteLine(new java.lang.StringBuffer("getTranslateServiceFor default=")
                        .append(tranlateClassName).ToString());
                    break;
            }
            
            // When no class name was mapped, no service is created; the null result makes
            // translate return null.
            if (tranlateClassName != null)
                translateService = UIDTranslateServices.getTranslateInstance(tranlateClassName);
      
            return translateService;
        }
		
		
		/// <deprecated> Use {@link TranslateCache#getTranslateServiceFor(String)} instead.
		/// </deprecated>
		[Obsolete]
		public static ITranslateService getTranslateServiceFor(CATSession session, System.String adapterID)
		{
            // Type 0 matches neither constant, so this always takes the unsuffixed lookup.
            return getTranslateServiceFor(session, adapterID, 0);
        }
		
		/// <deprecated> Use {@link TranslateCache#getTranslateServiceFor(String)} instead.
		/// </deprecated>
		[Obsolete]
		public static ITranslateService getTranslateServiceFor(System.String adapterID)
		{
			return UIDTranslateServices.getTranslateServiceFor(CATSession.getCurrentSession(), adapterID);
		}
	}
}
