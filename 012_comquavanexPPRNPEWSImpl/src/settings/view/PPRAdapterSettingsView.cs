/*
 * Builds a form from one adapter's settings layout XML, with a label and an input for each visible
 * Setting, and writes edited values back into that XML before saving. The constructor loads the
 * adapter's settings from the model's store and calls init. init lays out widgets in _frame and
 * records each widget in _param2widget under its setting name; saveAdapterSettings looks widgets
 * up by the same names, so the map must match the current layout. Reset reloads the settings,
 * destroys the frame's children, clears the map and runs init again.
 */
using System;
using java.util;

using com.quavanex.PPRNPEWSImpl.settings.model;

using com.quavanex.catjdialog;
using GC = com.quavanex.catjdialog.GC;
using com.quavanex.catjsystem;

using com.quavanex.PPRNBbase.exception;

using com.quavanex.PPRNBregistry.configuration;
using com.quavanex.PPRNBregistry.services.adapter;


namespace com.quavanex.PPRNPEWSImpl.settings.view
{

	/**
	 * The view for settings.
	 */
	public class PPRAdapterSettingsView : CATWebPartFrame, PPRAdapterView
	{
		private PPRAdapterSettingsModel _model;
	
		/**
		 * The current technov adapter.
		 */
		private PPRSettingAdapter _settingAdapter;

		/**
		 * The name of the message catalog to use for presenting
		 * tags to the user.
		 */
		private String _catalogName;

		/**
		 * The ID of the adapter being displayed
		 */
		private String _adapterID;

		/**
		 * The parameter ID to widget map.
		 */
		private Hashtable _param2widget;

		/**
		 * The dialog frame for aligning the widgets.
		 */
		private CATFrame _frame;
	
		/**
		 * The message catalog
		 */
		private CATMessageCatalog msgCat = null;

		/**
		 * The list of operating systems.
		 */
		private static String[] OSName = 
		{
			"aix",
			"sgi",
			"sun",
			"win_b64",
			"ibm_b64",
			"hp",
			"hp-UX_IPF",
			"linux_x86",
			"linux_x86_64"
		};
	
		/**
		 * Constructor
		 */
		public PPRAdapterSettingsView( PPRAdapterSettingsModel model, CATFrame parent, String adapterId ) : 
			base(parent,"settingsWPF")
		{
			_model = model;
		
			msgCat = getSession().getMessageCatalog();
		
			String title = msgCat.get("PPRAdapterSettings","Settings");
			if ( title == null )
				title = "Settings";
			setTitle(title);

			_frame = new CATFrame(this,"Settings");

			_adapterID=adapterId;

			try {
				_settingAdapter = PPRSettingAdapter.loadSettingAdapter(parent.getSession(),adapterId,model.getSettings());
			} catch (CATPPRAccessError e) {
				// On a load failure the constructor returns before init, leaving _settingAdapter,
				// _catalogName and _param2widget unset.
				return;
			}

			_catalogName = PPRAdapterServices.getMessageCatalogNameForAdapter(parent.getSession(),adapterId);
	
			init();
		
		}
	
		/**
		 * Initializes the layout
		 */
		private void init() {
	
			_param2widget = new Hashtable();
	
			CATXMLNode layout = _settingAdapter.getSettingsLayout();

			// row counts rows of _frame, one per top-level visible Setting or per SettingsGroup;
			// maxWidth is the most columns any row uses, which picks the column that stretches.
			int row = 0;
			int maxWidth = 0;
			int col = 0;
			int group = 0;

			Enumeration children = layout.getChildren();
			while ( children.hasMoreElements() ) {
				CATXMLNode childNode = (CATXMLNode)children.nextElement();
				// A Setting without a visibility attribute counts as visible; the row number also
				// serves as the id in widget names.
				if ( "Setting".Equals(childNode.getTag()) && "visible".Equals(childNode.getAttr("visibility","visible")) ) {
					int width = processParam(childNode,_frame,row,0,row);
					if ( width > maxWidth)
						maxWidth = width;
					row++;
				} else if ( "SettingsGroup".Equals(childNode.getTag()) ) {
					Enumeration childEnum = childNode.getChildren();
					// Each group gets its own frame on one row of _frame, and its settings go side
					// by side, col advancing by the columns each one used: the first setting takes
					// columns 0-1, and the next adds a spacer and takes 2-4.
					CATFrame groupFrame = new CATFrame(_frame,"group"+group);
					col = 0;
					while ( childEnum.hasMoreElements() ) {
						CATXMLNode settingNode = (CATXMLNode)childEnum.nextElement();
						if ( "Setting".Equals(settingNode.getTag()) && "visible".Equals(settingNode.getAttr("visibility","visible")) ) {
							int width = processParam(settingNode,groupFrame,0,col,row);
							col = col + width;
							// A group counts as two columns of _frame because its frame spans two
							// columns in the constraints below.
							if ( 2 > maxWidth)
								maxWidth = 2;
						}
					}
					_frame.setConstraints(groupFrame, new GC(0,row,2,1,1,0) );
					row++;
					group++;
				}
			}
			// The last used column and the last row take the spare space; with only plain settings
			// maxWidth is 2, so column 1, the inputs, stretches.
			if ( maxWidth > 0 )
				_frame.setColumnResizable(maxWidth-1,1);

			if ( row > 0 )
				_frame.setRowResizable(row-1,1);
			
			// With no rows, a single label says that the adapter has no settings.
			if ( row == 0) {
				CATLabel label = new CATLabel(_frame,"NoSettingLabel");
				String msg = getSession().getMessageCatalog().get("PPRAdapterSettings","NoSettingLabel");
				if ( msg == null )
					msg = "No settings for this adapter";
				label.setTitle(msg);
				
				_frame.setConstraints(label, new GC(0,0,1,1,1,0) );
			}
		}


		/**
		 * Remove all kids from a dialog
		 *
		 * @param	iDialog a CATDialog to remove all kids
		 */
		private static void removeAllKids(CATDialog iDialog)
		{
			// Only direct children are asked to be destroyed; a null enumeration is skipped.
			Enumeration children = iDialog.getChildren();
			CATDialog child;

			if (children != null) {
				while (children.hasMoreElements()) {
					child = (CATDialog)children.nextElement();

					child.requestDestruction();
				}
			}
		}

		/**
		 * Process parameter in XML
		 *
		 * @param		node a XML node
		 * @param		parent a frame where to put the widget
		 * @param		row the vertical position in the frame
		 * @param		col the horizontal position in the frame
		 * @param		id of the aprameter
		 *
		 * @return		number of added columns
		 */
	    private int processParam(CATXMLNode node, CATFrame parent, int row, int col, int id) {
	      	// Returns the number of grid columns used: 2 for label and input, plus 1 for a spacer
	      	// when col > 0. At col 2 the spacer goes in column 2, the label in 3 and the input in
	      	// 4, and it returns 3.
	      	int nCol = 0;
	      	String type = node.getAttr("type","String");
	      	String defaultValue = node.getAttributeValue("default");
	      	String value = node.getAttr("value",defaultValue);
	      	String name = node.getAttr("name","");
	      	// Names combine id and column, so within one frame every widget gets a different name,
	      	// such as param-1-0 and param-1-1.
	      	String constName = "param-" + id + "-" + col;
			String nlsKey = node.getAttr("nlsKey",name);
				
			CATMessageCatalog msgCat = getSession().getMessageCatalog();

			// Title and tooltip are looked up in the adapter's catalog under Setting.<nlsKey>;
			// nlsKey defaults to the name, and a missing title falls back to nlsKey.
			String msgTitle = msgCat.get(_catalogName,"Setting."+nlsKey);
			String msgTooltip = msgCat.get(_catalogName,"Setting."+nlsKey+".Tooltip");

			if ( msgTitle == null )
				msgTitle = nlsKey;

			CATDialog widget = null;
			
			if ( col > 0 ) {
				// Put a little space on the left
				nCol++;
				CATLabel label = new CATLabel(parent,constName);
				label.setTitle("    ");
				parent.setConstraints(label,new GC(col,row,1,1,1,0));
				col++;
				constName = "param-" + id + "-" + col;
			}
			
	      	if ( "Boolean".Equals(type) ) {
				nCol = nCol + 2;
	      		CATLabel label = new CATLabel(parent,constName);
	      		label.setTitle(msgTitle);
				if ( msgTooltip != null )
	      			label.setTooltip(msgTooltip);
	      		parent.setConstraints(label,new GC(col,row,1,1,1,0));
		      	col++;
		      	constName = "param-" + id + "-" + col;
	        	CATCheckBox checkbox = new CATCheckBox(parent,constName);
	        	checkbox.setTitle("");
	      		// Only "true", in any letter case, checks the box; a missing value leaves it
	      		// unchecked.
	      		if ( value != null && "true".Equals(value.ToLower()) )
	        		checkbox.setState(true);
	      		else
	        		checkbox.setState(false);
	      		parent.setConstraints(checkbox,new GC(col,row,1,1,1,0));
				widget = checkbox;
	     } else if ( "OS".Equals(type) ) {
				nCol = nCol + 2;
	      		CATLabel label = new CATLabel(parent,constName);
	      		label.setTitle(msgTitle);
				if ( msgTooltip != null )
	      			label.setTooltip(msgTooltip);
	      		parent.setConstraints(label,new GC(col,row,1,1,1,0));
		      	col++;
		      	constName = "param-" + id + "-" + col;
	        	CATComboBox combo = new CATComboBox(parent,constName);
	      		combo.setItemList(OSName);
				// A missing value selects the first entry of OSName.
				if ( value != null )
		      		combo.setSelection(value);
				else
					combo.setSelection(0);
				parent.setConstraints(combo,new GC(col,row,1,1,1,0));
				widget = combo;
	      	} else {
				nCol = nCol + 2;
	      		CATLabel label = new CATLabel(parent,constName);
	      		label.setTitle(msgTitle);
				if ( msgTooltip != null )
	      			label.setTooltip(msgTooltip);
	      		parent.setConstraints(label,new GC(col,row,1,1,1,0));
		      	col++;
		      	constName = "param-" + id + "-" + col;
	      		CATTextField text = new CATTextField(parent,constName);
				// Number fields accept only strings of digits, the empty string included, through
				// the expected-format pattern.
				if ( "Password".Equals(type) )
					text.setPassword(true);
				else if ( "Number".Equals(type) )
					text.setExpectedFormat("^(\\d)*$");
	      		if ( value != null )
	        		text.setText(value);
				if ( msgTooltip != null )
	      			text.setTooltip(msgTooltip);
				parent.setConstraints(text,new GC(col,row,1,1,1,0));
				widget = text;
	      	}
			
	      	// Widgets are stored under the setting name, so when two settings share a name only
	      	// the last widget is kept.
	      	_param2widget.put(name,widget);
			return nCol;
	    }

		/**
		 * @return true if adapter can be created
		 */
		public virtual bool checkAdapter() {
			// The model checks licensing first and then asks the server about this adapter.
			return _model.checkAdapter(getSession(),_settingAdapter);
		}

		/**
		 * Must be called when saving the adapter settings
		 */
		public virtual void saveAdapterSettings(bool doCommit) {
			// Walks the same top-level and group structure as init but without the visibility
			// test; hidden settings have no widget, so they keep their value.
			CATXMLNode layout = _settingAdapter.getSettingsLayout();
	    	Enumeration children = layout.getChildren();
	      	while ( children.hasMoreElements() ) {
	        	CATXMLNode childNode = (CATXMLNode)children.nextElement();
	        	if ( "Setting".Equals(childNode.getTag()) ) {
			      	String name = childNode.getAttributeValue("name");
			      	CATDialog dialog = (CATDialog)_param2widget.get(name);
			      	if ( dialog != null ) {
						String value = getValueFromWidget(dialog);
				      	// A null from an unknown widget type leaves the attribute unchanged.
				      	if ( value != null )
							childNode.setAttr("value",value);
			      	}
		    	} else if ( "SettingsGroup".Equals(childNode.getTag()) ) {
		    		Enumeration childEnum = childNode.getChildren();
					while ( childEnum.hasMoreElements() ) {
						CATXMLNode settingNode = (CATXMLNode)childEnum.nextElement();
						if ( "Setting".Equals(settingNode.getTag()) ) {
					      	String name = settingNode.getAttributeValue("name");
					      	CATDialog dialog = (CATDialog)_param2widget.get(name);
					      	if ( dialog != null ) {
								String value = getValueFromWidget(dialog);
						      	if ( value != null )
									settingNode.setAttr("value",value);
					      	}
						}
					}
		    	}
	      	}
		
			try {
				// The updated layout is saved to the model's store; an access error is ignored.
				_settingAdapter.saveSettingAdapter(getSession(),_model.getSettings(),doCommit);
			} catch (CATPPRAccessError e) {
			}
		}

		/**
		 * Must be called when resetting the adapter settings
		 */
		public virtual void resetAdapterSettings() {
			try {
				// If this reload fails, the old _settingAdapter stays and the form is rebuilt from
				// it.
				_settingAdapter = PPRSettingAdapter.loadSettingAdapter(getSession(),_adapterID,_model.getSettings(),true);
			} catch (CATPPRAccessError e) {
			}
			// The old widgets are released and the map is cleared before init, so
			// saveAdapterSettings cannot read widgets from the previous layout.
			removeAllKids(_frame);
			_param2widget.clear();
			init();
		}

		/**
		 * Retrieve value for a dialog
		 */
		private String getValueFromWidget(CATDialog dialog) {
			// A text field gives its text, a check box "true" or "false", a combo box its selected
			// item, and any other dialog null.
			if ( dialog is CATTextField )
				return ((CATTextField)dialog).getText();
			else if ( dialog is CATCheckBox )
				return (((CATCheckBox)dialog).getState())?"true":"false";
			else if ( dialog is CATComboBox )
				return ((CATComboBox)dialog).getSelection();
			return null;
		}
	
		/**
		 * Enables or disables the complete widget.
		 *
		 * @param state true for enabling and false for disabling.
		 */
		public virtual void setEnable(bool state) {
			setEnable(_frame,state);
		}

		/// <summary>
		/// Recurses into nested frames so that group frames are reached; labels are left unchanged.
		/// </summary>
		private void setEnable(CATFrame frame, bool state) {
			Enumeration children = frame.getChildren();
			if ( children == null )
				return;
			while ( children.hasMoreElements() ) {
				CATDialog child = (CATDialog)children.nextElement();
				if ( child is CATTextField )
					((CATTextField)child).setEnable(state);
				else if ( child is CATCheckBox )
					((CATCheckBox)child).setEnable(state);
				else if ( child is CATComboBox )
					((CATComboBox)child).setEnable(state);
				else if ( child is CATFrame )
					setEnable((CATFrame)child,state);
			}
		}
   }
}
