using com.quavanex.catjdialog;
using java.util;

namespace com.quavanex.PPRNUIQuery.persistency
{
    /// <summary>
    /// Controller of the dialog "PPRPersistencyQueryForm": saves the registered criteria as a new query, or
    /// renames and removes the saved queries.
    /// </summary>
    public partial class PPRPersistencyQueryController : CATUserDialog
    {
        static PPRPersistencyQueryController()
        {
            _registered = new Hashtable();
            SAVE_NOTIFICATION = new CATHookupNotification("PPRPersistencyQuerySave");
        }

        public PPRPersistencyQueryController(CATDialog iParent, string iName)
            : base(iParent, iName, "PPRPersistencyQueryForm")
        {
            _isEdit = true;
            _queryType = 1;
        }

        /// <summary>
        /// The search type of the queries listed (the document's QueryType: 1, 2, 4 or 6); none keeps 1.
        /// </summary>
        public virtual void setQueryType(string iQueryType)
        {
            if (iQueryType != null)
                _queryType = java.lang.Integer.parseInt(iQueryType);
        }
    }
}
