using com.quavanex.PPRNBregistry.dialog;
using com.quavanex.catjdialog;
using com.quavanex.PPRNBregistry.controler;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.PPRNUIProperties.renderer;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBregistry.action.interfaces;
using com.quavanex.PPRNBregistry.action.defaultkit;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.adapter;

namespace com.quavanex.PPRNUIProperties
{
	/// <summary>
	/// Widget of General Properties information
	/// </summary>
	/// <seealso cref="PPRWidgetDialog">	 
	/// </seealso>
	public class PPRPropertiesWidget : PPRWidgetDialog, com.quavanex.PPRNBbase.interfaces.ReportInterface
	{
		/// <summary>
		/// Building of the widget
		/// </summary>
		/// <param name="iParent">		the parent dialog object
		/// </param>
		/// <param name="iName">		the widget name
		/// </param>
		public PPRPropertiesWidget(CATDialog iParent, System.String iName) : base(iParent, iName, "PPRPropertiesWidget")
		{
			if (_trace.isTracing(1)) _trace.traceText("build PPRProperties widget");
			checkProductLicense("W3N.prd");
		}
		
		private static CATIMonitor _trace = CATMonitorServices.createTrace("PPRNUIProperties/PPRPropertiesWidget");
		
		public CATFrame toolbar;
		
		private CATToolbar _commands;
		
		public CATFrame zone;
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public com.quavanex.PPRNBbase.uid.PortalUID p_uid;
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public com.quavanex.PPRNBregistry.action.model.ActionMenuModel actionModel;
		
		public CATUserDialog actions;
		
		private int _nameWidth;
		
		private int _valueWidth;
		
		/// <summary>
		/// Widget name.
		/// </summary>
		/// <returns> the name
		/// </returns>
		public virtual System.String getWidgetName()
		{
			return getNLS("ReportTitle", "properties");
		}
		
		/// <summary>
		/// Give widget type : text, html, xml, array
		/// </summary>
		public virtual System.String GetReportDataType()
		{
			return "array";
		}
		
		/// <summary>
		/// Give XML data to export.
		/// </summary>
		public virtual System.String GetReportXMLData()
		{
			if (p_uid != null)
			{
				com.quavanex.catjsystem.CATSession session = getSession();
				// When the widget has no session of its own, the current session is used;
				// ShowProperties falls back the same way.
				if (session == null) session = com.quavanex.catjsystem.CATSession.getCurrentSession();
				return JIdentityCardWSTable.getXMLRep(session, p_uid);
			}
			return null;
		}
		
		/// <summary>
		/// Gives Mask Name
		/// </summary>
		/// <returns> tag used in XML rep
		/// </returns>
		public override System.String getCtrlName()
		{
			return "PropertiesWD";
		}
		
		/// <summary>
		/// Sets actions list window visible or not visible
		/// If visible, widget set the list resources and activates the window
		/// </summary>
		/// <param name="visibility">	visibility
		/// </param>
		public virtual void  setActionListVisible(bool visibility)
		{
			if (_trace.isTracing(1)) _trace.traceText("setActionListVisible=" + visibility);
			if (actions != null) actions.setVisibility(visibility);
		}
		
		/// <summary>
		/// Gets action list window is visible or not visible
		/// </summary>
		/// <returns> action list window is visible
		/// </returns>
		public virtual bool getActionListVisible()
		{
			if (actions != null) return actions.isDisplayed();
			return false;
		}
		
		
		//================================================================================
		// PORTAL : CATCmdContainer specific methods
		//================================================================================
		
		/// <summary>
		/// Return "ALL"
		/// </summary>
		/// <returns> a table of supported portal objects
		/// </returns>
		public override ActionDescription[] getSupportedActions()
		{
			System.String[] roles = new System.String[] {"ALL"};
			// The empty last entry is part of the command list given to the action description.
			System.String[] commands = new System.String[] {"QUERYXMLDlg", "QUERYFindIn", ""};
			ActionDescription[] results = new ActionDescription[1];
			results[0] = new ActionDescriptionImpl(getNLS("TagProperties", "properties"), roles, commands, "PPR_Properties");
			((ActionDescriptionImpl) results[0]).setInputType(2);
			((ActionDescriptionImpl) results[0]).setMethodActionName("EditPerformed");
			return results;
		}
		
		/// <summary>
		/// Entry-point (WPE)
		/// Open general properties window
		/// </summary>
		/// <param name="uid">	the selected object to edit
		/// </param>
		public virtual void  EditPerformed(PortalUID uid)
		{
			AdapterServices adapterServices = new AdapterServices();
			PortalUID[] uids = new PortalUID[] {uid};
			adapterServices.checkAndInitAdapters(this, uids, "OKProperties", "KOProperties");
		}
		
		/// <summary>
		/// OK callback
		/// </summary>
		/// <param name="uids"> the fire objects
		/// </param>
		public virtual void  OKProperties(PortalUID[] uids)
		{
			// Only the first uid is used, because EditPerformed always passes a one-element array.
			p_uid = uids[0];
			ShowProperties(uids[0]);
			processFocusNotification();
		}
		
		/// <summary>
		/// KO callback
		/// </summary>
		/// <param name="uids">	the fire objects
		/// </param>
		/// <param name="e"> 	exception to dump
		/// </param>
		public virtual void  KOProperties(PortalUID[] uids, com.quavanex.PPRNBbase.exception.CATPPRCtrlError e)
		{
			if (_trace.isTracing(1)) _trace.traceText("KOProperties uids=" + uids + " e=" + e);
			if (e != null)
			{
				com.quavanex.PPRNBbase.exception.CATPPRWidgetError error = new com.quavanex.PPRNBbase.exception.CATPPRWidgetError(e, "PPRNUIProperties", "check_error");
				// The adapter of the first uid is named in the error only when uids holds at least
				// one element.
				if (uids != null && uids.Length > 0)
					((com.quavanex.catjsystem.CATError) error).setParameter(1, uids[0].getAdapter());
				com.quavanex.catjdialog.CATDocumentManager.getDocumentManager(this).errorBox(error, "PPRNUIProperties", 2);
			}
		}
		
		private void  ShowProperties(PortalUID uid)
		{
			showToolBar(uid);
			showActionList(uid);
			// Any previous "Properties" table is destroyed before a new one with the same name is
			// built, so each selection shows a single table.
			CATDialog crtChild = zone.getChild("Properties");
			if (crtChild != null) crtChild.requestDestruction();
			com.quavanex.catjsystem.CATSession session = getSession();
			if (session == null) session = com.quavanex.catjsystem.CATSession.getCurrentSession();
			JIdentityCardWSTable table = new JIdentityCardWSTable(zone, "Properties", uid);
			table.setWidthPrefs(_nameWidth, _valueWidth);
			// The table goes in row 1 of the zone, and row 1 and column 1 are made resizable so
			// the table grows with the widget.
			zone.setConstraints(table, new GC(1, 0, 1, 1, 5, 3));
			zone.setColumnResizable(1, 1);
			zone.setRowResizable(1, 1);
		}
		
		private void  showActionList(PortalUID uid)
		{
			// The uid is passed on only when the action list is displayed and is an
			// ActionListControler; otherwise it is ignored.
			if (actions != null && actions.isDisplayed() && ((object) actions is com.quavanex.PPRNBJdialog.ActionListControler))
			// Open specific window
				((com.quavanex.PPRNBJdialog.ActionListControler) (object) actions).setObject(uid);
		}
		
		private void  showToolBar(PortalUID uid)
		{
			if (toolbar != null)
			{
				// The toolbar and its model are built once and then reused; later selections only
				// change the object uid of the model.
				if (_commands == null)
				{
					_commands = new CATToolbar(toolbar, "CommandsTool");
					_commands.setLayout(1);
					toolbar.setConstraints(_commands, new GC(0, 0, 1, 1, 5, 3));
				}
				if (actionModel == null)
				{
					actionModel = new com.quavanex.PPRNBregistry.action.model.ActionMenuModel(_commands, this);
					actionModel.showAllCommandsInToolbar(true);
				}
				if (_trace.isTracing(1)) _trace.traceText("toolbar uid=" + uid);
				actionModel.setObjectUID(uid);
				// The model is set again after setObjectUID so the toolbar picks up the command
				// list of the new object.
				_commands.setModel(actionModel);
			}
		}
		
		//==============================================================================================
		// Methods coming from ReportInterface interface
		//==============================================================================================
		
		/// <summary>
		/// Sets the objects (here: PLM entities) to process
		/// </summary>
		/// <param name="objectIdentifier">	represents the PLM entities (like type-Id:value-Id)
		/// </param>
		public virtual void  setObjectIdentifier(System.String objectIdentifier)
		{
			if (_trace.isTracing(1)) _trace.traceText("PPRPropertiesWidget.setObjectIdentifier" + objectIdentifier);
			PortalUID uid = PortalUIDServices.convertToUID(objectIdentifier);
			// An identifier that converts to null leaves the previous uid in place.
			if (uid != null) p_uid = uid;
		}
		
		/// <summary>
		/// Activates the Properties commands in a reportWidget mode.
		/// </summary>
		public override void  activate()
		{
			if (p_uid != null)
			{
				// The uid is cleared before EditPerformed so that p_uid is set again only by
				// OKProperties; if the adapter check fails, p_uid stays null and the report export
				// returns null.
				PortalUID tmpUID = p_uid;
				p_uid = null;
				EditPerformed(tmpUID);
			}
		}
		
		//==============================================================================================
		// Utils for PPRConfigurator windows ajust
		//==============================================================================================
		
		public virtual int getNameWidth()
		{
			return _nameWidth;
		}
		public virtual void  setNameWidth(int i)
		{
			_nameWidth = i;
		}
		
		public virtual int getValueWidth()
		{
			return _valueWidth;
		}
		public virtual void  setValueWidth(int i)
		{
			_valueWidth = i;
		}
		
		/// <summary>
		/// Widths start at 0 and are passed to the table model when the next table is built.
		/// </summary>
		public PPRPropertiesWidget()  // Explicit default constructor

				: base()
		{
			p_uid = null;
			actionModel = null;
			_nameWidth = 0;
			_valueWidth = 0;
		}
	}
}
