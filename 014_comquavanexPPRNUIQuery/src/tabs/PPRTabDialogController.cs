using java.lang;
namespace com.quavanex.PPRNUIQuery.tabs
{
    using System;
    using com.quavanex.catjdialog;
    using com.quavanex.PPRNBbase.interfaces;
    using com.quavanex.PPRNBregistry.dialog;

    /// <summary>
    /// Default Controller class for dialog PPRTabDialog
    /// </summary>

    public class PPRTabDialogController : CATUserDialog
    {
        /// <summary>
        /// This is CATFrame. It is an automatic variable.
        /// </summary>

        public CATFrame _frame = null;
        /// <summary>
        /// This is CATFrame. It is an automatic variable.
        /// </summary>

        public CATFrame _workarea = null;

        /// <summary>
        /// Internal id of the tab holding this dialog; it must be set with setTabName before a
        /// close can remove the tab.
        /// </summary>
        private System.String _tabName;

        /// <summary>
        /// Constructor
        /// </summary>

        public PPRTabDialogController()
                : base() { _tabName=null; }


        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="iParent">the parent that this dialog is going to be embedded into
        /// This constructor never causes the dialog to be loaded
        /// The instantiator is in charge of the first layout</param>
        /// <param name="iName">a name for this component used in binary compatibility</param>
        public PPRTabDialogController(CATDialog iParent, System.String iName)
                : base(iParent, iName, "PPRTabDialog") { _tabName=null; }

        /// <summary>
        /// Embeds the dialog in a tab: a widget dialog is marked not on top and its close
        /// notification is routed to onButtonClose. Dialogs that can be activated are then
        /// activated.
        /// </summary>
        public virtual void activateDialog( CATDialog dialog )
        {
            if (dialog is PPRWidgetDialog)
            {
                PPRWidgetDialog widgetDialog = (PPRWidgetDialog) dialog;
                widgetDialog.setIsOnTop( false );
                widgetDialog.addCallback( widgetDialog.getCloseNotification(), this, "onButtonClose", null );
            }
            if( dialog is PPRActivateIF ) ((PPRActivateIF) dialog).activate();
        }
        
        /// <summary>
        /// Closes this tab from inside the embedded dialog. It repeats the controller's close
        /// steps, including the temporary "x" tab when none remain.
        /// </summary>
        public virtual void onButtonClose( CATDialog iDialog, CATNotification iNotification, System.Object iData )
        {
        	PPRTabDialogController oTabDlg = this;
        	// The tab page is found by walking up from the closing dialog. This relies on the
        	// dialog being nested under a CATTabPage.
        	CATTabPage parentTabPage = oTabDlg.getParentTabPage(iDialog);
            parentTabPage.removeAndDestroyTab( _tabName );
            
            if (parentTabPage.getTabCount() == 0)
            {
            	// Because Canvas can not be empty, And that this case must be managed specificaly, by ourself...
                // we need to create a fake one (CATREONNECT-3832)
                parentTabPage.addTab("x");
                CATFrame fake = new CATFrame(parentTabPage, "x");
                parentTabPage.setSelection("x");
                parentTabPage.removeAndDestroyTab("x");
                fake.requestDestruction();
                parentTabPage.setSelection(null);
            }
            else parentTabPage.setSelection(parentTabPage.getTabAt(0));
        }
        
        /// <summary>
        /// Walks up the parent chain and stops at the first CATTabPage. It returns null when there
        /// is none.
        /// </summary>
        private CATTabPage getParentTabPage(CATDialog iDialog)
        {
        	CATDialog dialog = iDialog;
            CATDialog parent = null;
            while( ( (parent=dialog.getParent()) != null ) && !( parent is CATTabPage ) ) dialog = parent;
            return ( parent is CATTabPage ) ? (CATTabPage) parent : null;
        }
        
        public virtual CATFrame getWorkarea() 
        {
            return _workarea;
        }
        
        public virtual void setTabName(System.String tabName)
        {
            _tabName = tabName;
        }
    }
}
