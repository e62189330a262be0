using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using System.Collections;
using com.quavanex.catjdialog;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNUIQuery.list;
using com.quavanex.PPRNUIQuery.model.table;
using com.quavanex.PPRNBJdialog;
using com.quavanex.catjsystem.catjsymonitor;

namespace com.quavanex.PPRNUIQuery.list
{
    /// <summary>
    /// Class that is used to answer the user after a CATAskBox has been created and displayed. This class will be given in parameter to the method CATDocumentManager.getDocumentManager().askBox 
    /// </summary>
    [JavaInterfaces("1;com/quavanex/PPRNBJdialog/PPRAskBoxUserAnswer;")]
    public class PPRQueryListUserAnswer : PPRAskBoxUserAnswer
    {
        private static CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATMonitorServices.createTrace("PPRNUIQuery/PPRQueryListUserAnswer");
        private java.util.Hashtable _inputs; // inputs

        public PPRQueryListUserAnswer()
        {
            _inputs = null;
        }

        /// <summary>
        /// Sets the inputs </summary>
        /// <param name="inputs"> inputs </param>
        public virtual void setInputs(java.util.Hashtable inputs)
        {
            _inputs = inputs;
        }
        /// <summary>
        /// Specifies the actions to be done if the user clicked on the Yes or No button. </summary>
        /// <param name="iDialog"> The related dialog </param>
        /// <param name="isYes"> Whether the answer is Yes </param>
        public virtual void userAnswered(CATDialog iDialog, bool isYes)
        {
            if (_trace.isTracing(1))
                _trace.traceText("PPRQueryListUserAnswer.userAnswered" + isYes);
            if (isYes && _inputs != null)
            {
                // Runs only when the user answered Yes and inputs were set. The "QueryId" input
                // must be a UID string.
                System.String queryId = (System.String) _inputs.get("QueryId");
                if (queryId != null)
                {
                    if (_trace.isTracing(1))
                        _trace.traceText("PPRQueryListUserAnswer queryId=" + queryId);
                    PortalUID portalUid = PortalUIDServices.convertToUID(queryId);
                    // An unreadable ID is only traced and nothing is changed.
                    if (portalUid == null)
                    {
                        if (_trace.isTracing(1))
                            _trace.traceText("PPRQueryListUserAnswer ERROR unknown queryId=" + queryId);
                    }
                    else
                    {
                        // The UID is removed from the session before other panels are notified.
                        removeFindInQuery(iDialog.getSession(), portalUid);
                        CATHookup.getHookup(iDialog.getSession()).sendNotification(new PPRQueryHookupNotification(portalUid, "findInQueryList"));
                    }
                }
            }
        }

        /// <summary>
        /// Get FindInQuery registry </summary>
        /// <param name="iSession"> current session </param>
        /// <returns> vector of PortalUID querues </returns>
        [JavaFlags(25)]
        public static java.util.Vector getFindInQueryIdList(CATSession iSession)
        {
            // The session holds this Vector itself. If none is stored, a new empty one is returned
            // but not saved.
            java.util.Vector findInQueryIdList = (iSession != null) ? (java.util.Vector)iSession.getProperty("PPRNUIQuery.FindInList") : null;
            if (findInQueryIdList == null)
                findInQueryIdList = new java.util.Vector();
            return findInQueryIdList;
        }
        /// <summary>
        /// Set FindInQuery registry. remove the registry it the list is empty. </summary>
        /// <param name="iSession">        current session </param>
        /// <param name="findInQueryIdList"> Vector of PortalUID querues </param>
        [JavaFlags(25)]
        public static void setFindInQueryIdList(CATSession iSession, java.util.Vector findInQueryIdList)
        {
            if (iSession != null)
                if (findInQueryIdList == null || findInQueryIdList.isEmpty())
                    removeFindInQueryIdList(iSession);
                else
                    iSession.setProperty("PPRNUIQuery.FindInList", findInQueryIdList);
        }
        /// <summary>
        /// Remove FindInQuery registry </summary>
        /// <param name="iSession">        current session </param>
        [JavaFlags(25)]
        public static void removeFindInQueryIdList(CATSession iSession)
        {
            if (iSession != null)
                iSession.removeProperty("PPRNUIQuery.FindInList");
        }
        [JavaFlags(25)]
        public static void addFindInQuery(CATSession iSession, PortalUID portalUid)
        {
            java.util.Vector findInQueryIdList = getFindInQueryIdList(iSession);
            // Duplicates are skipped by Vector.contains, which uses equals on PortalUID.
            if (!findInQueryIdList.contains(portalUid))
            {
                findInQueryIdList.addElement(portalUid);
                if (_trace.isTracing(1))
                    _trace.traceText("PPRQueryListUserAnswer.addFindInQuery(" + portalUid + ")");
                // The list is written back because a newly created Vector is not in the session
                // yet.
                setFindInQueryIdList(iSession, findInQueryIdList);
            }
        }
        /// <summary>
        /// Remove PortalUID from the FindInQuery registry </summary>
        /// <param name="iSession">        current session </param>
        /// <param name="portalUid">        PortalUID to remove </param>
        [JavaFlags(25)]
        public static void removeFindInQuery(CATSession iSession, PortalUID portalUid)
        {
            if (_trace.isTracing(1))
                _trace.traceText("PPRQueryListUserAnswer.removeFindInQuery(" + portalUid + ")");
            // A null UID changes nothing.
            if (portalUid != null)
            {
                java.util.Vector findInQueryIdList = getFindInQueryIdList(iSession);
                bool removed = findInQueryIdList.removeElement(portalUid);
                // The list is written back even when nothing was removed, so an emptied list
                // always clears the property.
                setFindInQueryIdList(iSession, findInQueryIdList);
            }

        }
    }
}
