/*
 * Builds the "Security" web-part frame for one adapter and fills it according to the session type.
 * The constructor takes its title from the message catalog, or "Security" if no entry is found,
 * creates an inner frame and stores the adapter id, then calls init. init shows a portal list
 * label and table when the session allows it, and otherwise shows a single notice label.
 */
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.server;

using com.quavanex.PPRNPEWSImpl.settings.model;
namespace com.quavanex.PPRNPEWSImpl.settings.view
{
    public class PPRAdapterSecurityView : CATWebPartFrame, PPRAdapterView
    {
        private CATFrame _frame;
        private string _adapterId;
        private CATLabel _label;
        private CATTable _table;

        private CATMessageCatalog msgCat;

        public PPRAdapterSecurityView(CATFrame parent, string adapterId) : base(parent,"securityWPF") {
            // Configuration de la WPF
            msgCat = getSession().getMessageCatalog();
            string msg = msgCat.get("PPRAdapterSettings", "Security");
            if (msg == null)
                msg = "Security";
            setTitle(msg);
            _frame = new CATFrame(this,"Security");
            _adapterId = adapterId;

            // init places its widgets in _frame and passes _adapterId to the table model, so both
            // must be assigned before this call.
            this.init();
        }

        private void init() {
            int rowIndex = 0;
            
            // If there is no session manager, or bit 1 of the session type is clear, the else
            // branch runs and only the notice label is shown.
            CATSessionManager sessionManager = CATSessionManager.getSessionManager(getSession());

            // Cas standard
            if ((sessionManager != null) && ((sessionManager.getSessionType() & 1) != 0))
            {
                _label = new CATLabel(_frame, "PortalListLbl");
                string msg = msgCat.get("PPRAdapterSettings", "PortalListLbl");
                if (msg == null)
                    msg = "Portal List";

                _label.setTitle(msg);
                _frame.setConstraints(_label, new GC(0, rowIndex++, 1, 1, 1, 0));

                _table = new CATTable(_frame, "portals");
                // The model is given both the table and the adapter id.
                PPRAdapterSecurityModel model = new PPRAdapterSecurityModel(_table, _adapterId);

                _table.setKeyModel(model);

                _table.setSelectionMode(0);

                _frame.setConstraints(_table, new GC(0, rowIndex++, 1, 1, 1, 0));
            }
            else
            {
                _label = new CATLabel(_frame, "NoPortalSecurity");
                string msg = msgCat.get("PPRAdapterSettings", "NoPortalSecurity");
                if (msg == null)
                    msg = "No Portal security is available.";
                _label.setTitle(msg);
                _frame.setConstraints(_label, new GC(0, rowIndex++, 1, 1, 1, 0));
            }
        }

        /// <summary>
        /// The state is ignored, so when updateFrame enables or disables the adapter's widgets,
        /// this view keeps its current state.
        /// </summary>
        public virtual void setEnable(bool state) {
            // Available anyway
        }
    }



}
