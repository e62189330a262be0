/*
 * Turns a "PPRQueryListRemove" action on selected query UIDs into a controller that opens a
 * "PPRAskBox" dialog. The dialog asks the user to confirm removing the first selected query. Every
 * other action ID, and every failure, yields null.
 */
namespace com.quavanex.PPRNUIQuery.list.adapter {
    using java.lang;
    using com.quavanex.PPRNBbase.uid;
    using com.quavanex.PPRNBregistry.services.query;
    using com.quavanex.PPRNBbase.utils;
    using com.quavanex.PPRNBbase.exception;
    using com.quavanex.PPRNBregistry.action.interfaces;
    using com.quavanex.PPRNBregistry.action.defaultkit;
    using com.quavanex.catjsystem;
    using com.ms.vjsharp.cor;
    using com.ms.vjsharp.lang;



    [JavaInterfaces("1;com/quavanex/PPRNBregistry/action/interfaces/ActionControllerSessionIF;")]
    public class PPRQueryListActionController : ActionControllerSessionIF {
        /// <summary>
        /// Null UIDs or any other action ID give null.
        /// </summary>
        public virtual ActionCtrlIF getActionController(CATSession iSession, string isourceID, string actionID, PortalUID[] uids) {
            PPRQueryListActionController self = this;
            ActionCtrlIF controller = null;
            if (StringImpl.equals("PPRQueryListRemove", actionID) && uids != null) controller = self.removeFindInQuery(uids);
            return controller;
        }
        /// <summary>
        /// Only the first UID is used; an empty array gives null.
        /// </summary>
        private ActionCtrlIF removeFindInQuery(PortalUID[] portalUids) {
            ActionCtrlIF controller = null;
            PortalUID uid = portalUids.Length <= 0 ? null : portalUids[0];
            if (uid != null) {
                PPRSettingQuery query;
                StringBuffer message;
                string[] parameters;
                CATPPRAccessError error;
                try {
                    query = PPRSettingQuery.getSettingQuery(uid);
                    // The UID and the query tag are encoded because the values sit in a
                    // slash-separated key=value string. The string looks like
                    // "QueryId=<id>/UserAnswer=...PPRQueryListUserAnswer/Component=PPRQueryList/MsgId=Remove/P1=<tag>".
                    message = new StringBuffer(new StringBuffer().append("QueryId=").append(EncodeDecodeString.encode(uid.toStringWithoutParameters())).ToString());
                    message.append("/UserAnswer=com.quavanex.PPRNUIQuery.list.PPRQueryListUserAnswer");
                    message.append("/Component=PPRQueryList");
                    message.append("/MsgId=Remove");
                    message.append(new StringBuffer().append("/P1=").append(EncodeDecodeString.encode(query.getTag())).ToString());

                    string[] values = new string[1];
                    values[0] = message.ToString();
                    parameters = values;
                    controller = new ActionCtrl("PPRAskBox", 2, 1, "JDialog", parameters);
                }
                catch (CATPPRAccessError ex) {
                    CATPPRAccessError caught = ex;
                    error = ex;
                    PPRQueryListActionAdapter._trace.traceException("PPRQueryListActionController.removeFindIn", error);
                }
            }
            return controller;
        }
        public PPRQueryListActionController() {
        }
        [JavaFlags(4227077)]
        [JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
        public virtual object MemberwiseClone() {
            ObjectImpl.clone(this);
            return base.MemberwiseClone();
        }
        [JavaFlags(4227073)]
        public override string ToString() => ObjectImpl.jloToString(this);
    }
}
