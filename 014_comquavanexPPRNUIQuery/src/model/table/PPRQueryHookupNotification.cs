using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.catjdialog;
namespace com.quavanex.PPRNUIQuery.model.table
{
    /// <summary>
    /// A CATNotification to support the query actions on PPRQueryToolBar in MyPPR.
    /// <para>
    /// The object of this notification is PortalUID of the query.
    /// </para>
    /// <para>
    /// The action is findInQuery, findInQueryList or openQuery. </para>
    /// </summary>
   
    public class PPRQueryHookupNotification : CATHookupNotification
    {
        private System.String _action; // the action

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="settingPortalUid"> PortalUID of the query </param>
        /// <param name="action"> the action </param>
        public PPRQueryHookupNotification(PortalUID settingPortalUid, System.String action):base(settingPortalUid)
        {
            // The base constructor stores the UID as the notification's object. A null UID is used
            // for listener registration.
            _action = null;
            _action = action;
        }

        /// <summary>
        /// Get the action. </summary>
        /// <returns> action </returns>
        public virtual System.String getAction()
        {
            return _action;
        }

        /// <summary>
        /// Indicates if the arg object is a PPRQueryHookupNotification
        /// with the same PPRQueryUID and action property. </summary>
        /// <param name="obj"> arg object </param>
        /// <returns> true if equals </returns>
        public override bool Equals(System.Object obj)
        {
            // Two notifications are equal only when the base part matches and the action strings
            // match. Listeners are matched by action as well as object.
            return base.Equals(obj) && StringImpl.equals(_action, ((PPRQueryHookupNotification)obj).getAction());
        }

        /// <summary>
        /// Returns a hash code value for the object to ensure good CATTable's performance. </summary>
        /// <returns> hashcode </returns>
        public override int GetHashCode()
        {
            // The hash is built from the action only. This keeps it consistent with Equals for a
            // registration made with a null UID.
            return (_action != null) ? StringImpl.hashCode(_action) : base.GetHashCode();
        }
    }
}
