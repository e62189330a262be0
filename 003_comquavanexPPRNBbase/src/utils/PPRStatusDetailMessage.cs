using System;
using com.quavanex.catjsystem;
using com.quavanex.catjdialog;

namespace com.quavanex.PPRNBbase.utils {
    //The class that defines a detailed message (status + stack)
	public partial class PPRStatusDetailMessage {

        //Public for compatibility with previous version.
		// _stack
		//@see #getStack
		//@see #setStack
		public Object _stack = null;


		// _status
		//@see #getStatus
		//@see #setStatus
		public Object _status = null;

        /// <summary>
        /// Shared by every instance, since these reflection handles are static.
        /// </summary>
        public static java.lang.reflect.Constructor _msgCtor;

        public static java.lang.reflect.Constructor _dspCtor;

        public static java.lang.Class _stackClass;

        public static java.lang.reflect.Method _stackPush;

        /// <summary>
        /// Null elements become "" so that substitution never receives null. A null array gives
        /// null, and an empty array gives an empty vector.
        /// </summary>
        public static java.util.Vector convertArgs(String[] iArgs)
        {
            if (iArgs == null)
            {
                return null;
            }
            java.util.Vector rPrmVec = new java.util.Vector(iArgs.Length);
            for (int i = 0; i < iArgs.Length; i += 1)
            {
                rPrmVec.addElement(iArgs[i] == null ? "" : iArgs[i]);
            }
            return rPrmVec;
        }


        // getMsgText
		//@param iMsgCatalog String
		//@param iMsgKey String
		//@param iDftMsg String
		//@param iMsgArgs String[]
        public static String getMsgText(String iMsgCatalog, String iMsgKey, String iDftMsg, java.util.Vector iMsgArgs, CATSession iSession)
        {
            String text = PPRResourceManager.getStringValue(iSession, iMsgCatalog, iMsgKey, iDftMsg);
            // With null arguments the catalog text comes back unchanged, with no substitution
            // done.
            return iMsgArgs == null ? text : CATMessage.replaceParameters(text, iMsgArgs);
        }

        // getMsgText
		//@param iMsgCatalog String
		//@param iMsgKey String
		//@param iDftMsg String
		//@param iMsgArg String
        public static String getMsgText(String iMsgCatalog, String iMsgKey, String iDftMsg, String iMsgArg, CATSession iSession)
        {
            String text = PPRResourceManager.getStringValue(iSession, iMsgCatalog, iMsgKey, iDftMsg);
            return iMsgArg == null ? text : CATMessage.replaceParameters(text, iMsgArg);
        }

        //pushDetailMessage
		//@param iMsgCatalog String
		//@param iMsgKey String
		//@param iDftMsg String
		//@param iMsgArgs String[]
		//@param iSeverity int
        public virtual void pushDetailMessage(String iMsgCatalog, String iMsgKey, String iDftMsg, String[] iMsgArgs, int iSeverity, CATSession iSession)
        {
            // Converts the arguments and forwards to the vector overload, which substitutes "" for
            // null arguments.
            pushDetailMessage(iMsgCatalog, iMsgKey, iDftMsg, convertArgs(iMsgArgs), iSeverity, iSession);
        }

        //displayMessage
		//@param iFrom CATDialog
		//@see PPRDetailMessageServices#displayDetail
		//@see CATMessageServices#displayMessage
		public virtual void displayMessage(CATDialog iFrom)
        {
			// Shows the displayable form of this message from the given dialog.
			CATMessageServices.displayMessage(iFrom, getDisplayableMessage());
		}
	}

}
