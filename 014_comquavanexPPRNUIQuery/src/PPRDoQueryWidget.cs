/*
 * Defines a dialog widget whose control name is "QueryWidget" and which sits on top of
 * PPRWidgetDialog. It declares no supported actions. Its onCreate handler asks the dialog it
 * receives to check a product license.
 */
using System;
using com.ms.vjsharp.lang;
using com.ms.com;
using com.ms.vjsharp.cor;
using com.quavanex.PPRNBJdialog;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.catjsystem.exceptions;
using com.quavanex.catjdialog;
using com.quavanex.CATJDialog.CATJBuilder;
using com.quavanex.PPRNBregistry.dialog;
using com.quavanex.PPRNBregistry.action.interfaces;
using com.quavanex.PPRNBbase.exception;
namespace com.quavanex.PPRNUIQuery
{
	public class PPRDoQueryWidget : com.quavanex.PPRNBregistry.dialog.PPRWidgetDialog
	{
		private const System.String COMPONENT_NAME = "PPRNUIQuery";
		private static CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATMonitorServices.createTrace("PPRNUIQuery/PPRDoQueryWidget");

		public PPRDoQueryWidget():base()
		{
		}

		/// <summary>
		/// The third base argument is the fixed string "PPRDoQueryWidget", whatever instance name
		/// the caller passes.
		/// </summary>
		public PPRDoQueryWidget(CATDialog iParent, System.String iName):base( iParent, iName, "PPRDoQueryWidget")
		{
		}


		public override System.String getCtrlName()
		{
			return "QueryWidget";
		}

		public override com.quavanex.PPRNBregistry.action.interfaces.ActionDescription[] getSupportedActions()
		{
			// Returns null rather than an empty array, so callers must handle a missing action
			// list.
			return null;
		}

		public virtual void onCreate(CATDialog iDialog, CATNotification iNotification, System.Object iData)
		{
			// The dialog passed in performs the license check itself.
			iDialog.checkProductLicense("W3N.prd");
		}

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override System.Object MemberwiseClone()
		{
			// Runs the ObjectImpl clone step before the base shallow copy.
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
