using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBbase.server;
using com.quavanex.PPRNPEWSImpl.settings.model;
using com.quavanex.PPRNPEWSImpl.settings.view;
using java.util;

namespace com.quavanex.PPRNPEWSImpl.settings
{
    /// <summary>
    /// Settings panel with one tab per available adapter; tab contents are built lazily, the first
    /// tab at creation and the others each time they are activated.
    /// </summary>
    public class PPRAdapterSettings : CATUserDialog
    {
        private const string COMPONENT_NAME = "PPRNPEWSImpl";
        /**
         * Dialogue du panneau.
         */
        public CATOptionPanel _option;

        /**
         * Panneau a onglet contenant la configuration de l'ensemble des adapters.
         */
        public CATTabPage tabPage;
        /**
         * Modele de donnees du panneau.
         */
        private PPRAdapterSettingsModel model;

        /**
         * Liste des adapters.
         * Utilisateur par les callback des panneaux tab.
         */
        private Hashtable tab2adapter;
        /**
         * Constructeur parametre
         * @param parent
         *            element parent du panneau
         * @param iName
         *            nom du panneau
         */

        public PPRAdapterSettings(CATDialog iParent, string iName)
            : base(iParent, iName, "PPRAdapterSettingsBis")
        {
            // The model is built in onCreate, so every callback that uses it depends on onCreate
            // having run first.
            model = null;
        }

        /**
         * Constructeur par defaut
         */

        public PPRAdapterSettings():
            base()
        {
            model = null;
        }




        /**
        * Initialise le conteneur square root.
        * Initialisation du panneau de configuration des proprietes d'un composant du square root.
        * @param dialog
        *            element appelant la notification.
        * @param notification
        *            nom de la notification.
        * @param object
        *            information supplementaire
        */
        public virtual void onInit(CATDialog iSource, CATNotification iNotification, object iData)
        {
            // Initialisation simply delegates to onCreate, so both notifications build the same
            // panel.
            onCreate(iSource, iNotification, iData);
        }
      
        
        /**
         * Initialise le conteneur square root.
         * Initialisation du panneau de configuration des proprietes d'un composant du square root.
         * @param dialog
         *            element appelant la notification.
         * @param notification
         *            nom de la notification.
         * @param object
         *            information supplementaire
         */
        public virtual void onCreate(CATDialog iSource, CATNotification iNotification, object iData)
        {

            CATSession session = _option.getSession();
            

            // The model is built from the option panel's session and setting, so _option must be
            // set before onCreate runs.
            model = new PPRAdapterSettingsModel(session,  _option.getSetting());

            PPRNLSStringArrayIF availableAdapter = model.getAdapterList(session);
            int size = availableAdapter.getNameCount();

            // With no adapter the panel only shows a label and returns; tabPage and tab2adapter
            // stay unset, so the tab callbacks are never registered.
            if (size == 0) {
                CATLabel noAdapterConfiguredInfo;
                noAdapterConfiguredInfo = new CATLabel(_option, "noAdapterLabel");
                // tabPage is still unset at this point in onCreate, so the text is read through
                // the option panel.
                noAdapterConfiguredInfo.setTitle(_option.getNLS("NoAdapterLabel", "No adapter available."));
                return;
            }

            // Maps each tab name to its adapter identifier so onTabActivated can find which
            // adapter to render.
            tab2adapter = new Hashtable(size);
            
            // Creation d'un tab page par adapter trouve.
            tabPage = new CATTabPage(_option, "TabPage");
            // The tab listener is registered before any tab is added, so tabs created below are
            // covered by it.
            tabPage.addCallback(tabPage.getTabActivatedNotification(), this, "onTabActivated", model); // Ajout d'un listener lors du changement d'onglet.
            for (int i = 0; i < size; i++)
            {
                string adapterId =  availableAdapter.getInternalName(i);

                // Tab names come from the loop index ("tab0", "tab1", ...), not the adapter id, so
                // they stay unique and safe to use as widget names.
                string tabName = "tab" + i;

                CATFrame content = new CATFrame(tabPage, tabName);

                // The mapping is stored before the tab is created so that it exists when the tab
                // is activated.
                tab2adapter.put(tabName, adapterId);
                tabPage.addTab(tabName); // Creation d'un onglet par adapter disponible.
                tabPage.setTabTitle(tabName, availableAdapter.getNLSName(session,i));

                // Only the first tab is rendered now; the others stay empty frames until
                // onTabActivated renders them.
                if (i == 0)
                {
                    tabPage.setSelection(tabName);
                    // Rendu de la premier page
                    renderAdapterTabContent(content, adapterId);
                }

                    
            }            
        }



        /// <summary>
        /// Callback appele lors du changement de page dans la tabPage secure adapter
        /// </summary>
        /// <param name="iDialog"></param>
        /// <param name="iNotification"></param>
        /// <param name="iData"></param>
        public virtual void onTabActivated(CATDialog iDialog, CATNotification iNotification, object iData) {

            if (iDialog is CATTabPage) {
                CATTabPage TabPage = (CATTabPage)iDialog;

                // The selected tab's name is also the name of its child frame, which is how the
                // matching frame is found.
                string name = TabPage.getSelection();


                CATDialog child = TabPage.getChild(name);

                // Un adapter par tab.
                if ((child != null) && (child is CATFrame))
                {
                    // The tab name was stored with its adapter id in onCreate, so this lookup
                    // gives the id for the selected tab.
                    string adapterId = (string)tab2adapter.get(name);
                    // Re-renders on every activation; renderAdapterTabContent first clears the
                    // frame, so the widgets are rebuilt, not duplicated.
                    renderAdapterTabContent((CATFrame)child, adapterId);
                }
            
            }

        }

        /// <summary>
        ///  Dessine le contenu d'une page correspondant a un certain adapter.
        ///  Cette methode peut etre appelee a posteriori.
        /// </summary>
        /// <param name="frame">frame contenant les widgets liees a l'adapter</param>
        /// <param name="adapterId">identifiant de l'adapter</param>
        public virtual void renderAdapterTabContent(CATFrame frame, string adapterId) {

            bool PERMANENTLYEABLED = true;

            PPRAdapterSettings resources = this;

            // Clears any widgets from an earlier render so the frame can be rebuilt each time the
            // tab is activated.
            removeAllKids(frame);

            // Rows are handed out in order: checkbox 0, action buttons 1, properties 2, security
            // 3.
            int rowCount = 0;

            // Le portalmanagement est permanently enabled
            bool fixedProperties = CATPPRNavServer.isInnerAdapter(adapterId);



            // Inner adapters always count as configured whatever the model says.
            bool isConfigured = fixedProperties || model.isAdapterConfigured(adapterId);

            // Checkbutton
            CATCheckBox adapterActivationButton = new CATCheckBox(frame, "activationCheckBox");
            adapterActivationButton.setTitle(tabPage.getNLS("Enabled", "Enabled"));
            frame.setConstraints(adapterActivationButton, new GC(0, rowCount++, 1, 1, 1, 0));
            adapterActivationButton.setState(isConfigured);
            // For inner adapters the checkbox is greyed so they cannot be disabled.
            adapterActivationButton.setEnable(!(fixedProperties == PERMANENTLYEABLED));

            // Boutons actions
            CATFrame actionFrame = new CATFrame(frame, "buttonFrame");

            CATButton defaultButton = new CATButton(actionFrame, "defaultButton");
            defaultButton.setTitle(tabPage.getNLS("Defaults", "Defaults"));
            actionFrame.setConstraints(defaultButton, new GC(0, 0, 1, 1, 1, 0));


            CATButton saveButton = new CATButton(actionFrame, "validateButton");
            saveButton.setTitle(tabPage.getNLS("Validate", "Validate"));
            actionFrame.setConstraints(saveButton, new GC(1, 0, 1, 1, 1, 0));

            CATButton checkButton = new CATButton(actionFrame, "checkButton");
            checkButton.setTitle(tabPage.getNLS("Check", "Check"));
            actionFrame.setConstraints(checkButton, new GC(2, 0, 1, 1, 1, 0));

            CATAdapterStatus status = new CATAdapterStatus(actionFrame, "adapterStatus");
            actionFrame.setConstraints(status, new GC(3, 0, 1, 1, 1, 0));

            // ajout a la frame principale
            frame.setConstraints(actionFrame, new GC(0, rowCount++, 1, 1, 1, 0));




            PPRAdapterSettingsView properties = new PPRAdapterSettingsView(model,frame,adapterId);
            frame.setConstraints(properties, new GC(0, rowCount++, 1, 1, 1, 1));

            // Security WPF
            PPRAdapterSecurityView securityView = new PPRAdapterSecurityView(frame, adapterId);
            frame.setConstraints(securityView, new GC(0, rowCount++, 1, 1, 1, 1));


            // Applies the initial enabled state before the callbacks are attached, so setting it
            // does not trigger onAdapterStateChanged.
            resources.updateFrame(frame, isConfigured);


            // On branche les observeurs : soit ils ne font rien car toujours actifs, soit ils realisent le gel de la factory.
            adapterActivationButton.addCallback(adapterActivationButton.getStateChangedNotification(),
                                        resources,
                                        "onAdapterStateChanged",
                                        new object[] { adapterId, frame });

            saveButton.addCallback(saveButton.getButtonActivatedNotification(),
                                   resources,
                                   "saveAdapterSettings",
                                   properties);
            checkButton.addCallback(checkButton.getButtonActivatedNotification(),
                                    resources,
                                    "saveAndCheckAdapterSettings",
                                    new object[] { properties, status });
            defaultButton.addCallback(defaultButton.getButtonActivatedNotification(),
                                      resources,
                                      "resetAdapterSettings",
                                      properties);
        }

        /// <summary>
        /// Supprime tout les windgets d'une frame.
        /// </summary>
        /// <param name="iDialog">frame cible</param>
        private static void removeAllKids(CATDialog iDialog)
        {
            Enumeration childrenT = iDialog.getChildren();
            if (childrenT != null)
            {
                while (childrenT.hasMoreElements())
                {
                    CATDialog child = (CATDialog)childrenT.nextElement();
                    // Only direct children are destroyed; destruction spreads to their own
                    // children.
                    child.requestDestruction(); // Inutile de gerer la boucle manuellement, cette methode porpage le message a tout les elements fils
                }
            }
        }

        /// <summary>
        /// Callback appele lorsqu'on change l'etat du bouton pour activer la configuration de l'adapter.
        /// </summary>
        /// <param name="iDialog"></param>
        /// <param name="iNotification"></param>
        /// <param name="iData"></param>
        public virtual void onAdapterStateChanged(CATDialog iDialog, CATNotification iNotification, object iData)
        {
            PPRAdapterSettings resources = this;
            // Ignores calls whose data or source is not the shape set up in
            // renderAdapterTabContent.
            if (!((iData is object[]) && (iDialog is CATCheckBox))) {
                return;
            }

            object[] data = (object[])iData;

            bool state = ((CATCheckBox)iDialog).getState();

            // If data[0] is not a string, the id stays null and is still passed to the model.
            string adapterId = null;
            if (data[0] is string)
                adapterId = (string)data[0];

            if (data[1] is CATFrame)
                resources.updateFrame((CATFrame)data[1], state);

            // Un callback uniformise pour les portals et les adapters
            model.setAdapterCfgStatus(adapterId, state);
        }
        
        /// <summary>
        /// met a jour l'etat du frame et  de ses sous widgets : en les rendant sensibles ou non.
        /// </summary>
        /// <param name="frame"></param>
        /// <param name="state"></param>
        private void updateFrame(CATFrame frame, bool state) {
            PPRAdapterSettings resources = this;
            Enumeration children = frame.getChildren();
            while (children.hasMoreElements())
            {
                CATDialog elt = (CATDialog)children.nextElement();

                // Adapter views decide for themselves how to react; the security view ignores the
                // call.
                if (elt is PPRAdapterView)
                {
                    ((PPRAdapterView)elt).setEnable(state);
                }
                else if (elt is CATButton)
                {
                    ((CATButton)elt).setEnable(state);
                }
                else if (elt is CATFrame)
                {
                    // processing en profondeur
                    resources.updateFrame((CATFrame)elt, state);
                }
            }
        }

        public virtual void saveAdapterSettings(CATDialog iDialog, CATNotification iNotification, object iData)
        {
            if (iData is PPRAdapterSettingsView) {
                ((PPRAdapterSettingsView)iData).saveAdapterSettings(false);
            }
        }

        /// <summary>
        /// Saves first and then checks, so the check runs against the values just entered.
        /// </summary>
        public virtual void saveAndCheckAdapterSettings(CATDialog iDialog, CATNotification iNotification, object iData)
        {
            if (!(iData is object[])) {
                return;
            }

            object[] data = (object[])iData;
            // If there is no settings view, status stays false and the indicator shows failure.
            bool status = false;

            if (data[0] is PPRAdapterSettingsView)
            {
                // Enregistrement et verif
                PPRAdapterSettingsView modifiedParam = (PPRAdapterSettingsView)data[0];
                modifiedParam.saveAdapterSettings(false);
                status = modifiedParam.checkAdapter();
            }

            if (data[1] is CATAdapterStatus)
            {
                // Enregistrement et verif
                CATAdapterStatus imageLabel = (CATAdapterStatus)data[1];
                if (status)
                    imageLabel.setStatus(CATAdapterStatus.STATUS_OK);
                else
                    imageLabel.setStatus(CATAdapterStatus.STATUS_KO);
            }
            
        }

        public virtual void resetAdapterSettings(CATDialog iDialog, CATNotification iNotification, object iData)
        {
            if (iData is PPRAdapterSettingsView)
            {
                ((PPRAdapterSettingsView)iData).resetAdapterSettings();
            }
        }
               

    }
}
