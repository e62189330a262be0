// Stand-in for the dialog toolkit's CATHookupNotification: a notification sent between dialogs, carrying a name.
namespace com.quavanex.catjdialog
{
    public class CATHookupNotification : java.lang.Cloneable
    {
        private readonly object _name;

        public CATHookupNotification(object name) { _name = name; }

        public virtual object getName() { return _name; }

        /// <summary>Object.clone: a shallow copy.</summary>
        public new virtual object MemberwiseClone() { return base.MemberwiseClone(); }
    }
}
