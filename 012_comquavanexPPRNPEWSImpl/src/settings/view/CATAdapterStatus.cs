using com.quavanex.catjdialog;
using GC = com.quavanex.catjdialog.GC;
using com.quavanex.catjsystem;
using System;

namespace com.quavanex.PPRNPEWSImpl.settings.view
{
    /// <summary>
    /// Small frame with a caption and an icon label that show the result of the last adapter check.
    /// </summary>
    public class CATAdapterStatus : CATFrame
    {

        public const int STATUS_OK = 0;
        public const int STATUS_KO = 1;
        public const int STATUS_NOT_TESTED = 2;

        private int status;
        private CATLabel imageLabel;
        private CATMessageCatalog msgCat;

        public CATAdapterStatus(CATDialog parent, string name)
            : base(parent, name)
        {
            this.status = STATUS_NOT_TESTED;

            // The message catalog is fetched once and reused whenever the status label is updated.
            msgCat = (getSession()).getMessageCatalog();

            CATLabel label = new CATLabel(this, "label");
            string msg = msgCat.get("PPRAdapterSettings", "Status");
            if (msg == null)
                msg = "Status :";
            label.setTitle(msg);
            // ajout a la frame principale
            this.setConstraints(label, new GC(0, 0, 1, 1, 2, 0));

            // Status image
            imageLabel = new CATLabel(this, "img");
            // Called only after imageLabel is created, because setStatus updates it.
            this.setStatus(STATUS_NOT_TESTED);
            this.setConstraints(imageLabel, new GC(1, 0, 1, 1, 2, 0));
        }


        /// <summary>
        /// Modifie la vue en focntion du statut.
        /// </summary>
        /// <param name="status"></param>
        public virtual void setStatus(int status) {
            // A null message means the default catalog text for the status is used.
            this.setStatus(status,null);
        }

        public virtual void setStatus(int status, string msg)
        {
            this.status = status;
            updateLabel(msg);
            // The refresh is requested asynchronously so setStatus can be called outside the root
            // thread.
            imageLabel.requestAsyncRefresh(); // pour mettre a jour le label, sinon on doit le faire en root thread
            
        }

        /// <summary>
        /// modifie l'affichage de l'aide en  focntion du status interne de la classe.
        /// :THREAD:ATTENTION: la fonction doit etre appelee sous root.
        /// </summary>
        /// <param name="msg"></param>
        private void updateLabel(String msg)
        {
            string icon = null;

            // Unknown status values fall through to the "not tested" case, which sets no icon.
            switch (status)
            {
                case STATUS_OK:
                    icon = "icons/small/I_PNRResultOK.gif";
                    if (msg == null) msg = msgCat.get("PPRAdapterSettings", "StatusOK");
                    if (msg == null) msg = "Status OK";
                    break;
                case STATUS_KO:
                    icon = "icons/small/I_PNRResultKO.gif";
                    if (msg == null) msg = msgCat.get("PPRAdapterSettings", "StatusKO");
                    if (msg == null) msg = "Status KO";
                    break;
                case STATUS_NOT_TESTED:
                default:
                    if (msg == null) msg = msgCat.get("PPRAdapterSettings", "StatusNotTested");
                    if (msg == null) msg ="Not Tested";
                    break;
            }

            // Maj des widgets

            imageLabel.setTitle(msg);
            // The icon is null when not tested, which clears any earlier image.
            imageLabel.setImage(icon);
        }

    
    }
}
