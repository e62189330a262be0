// Stand-in for the dialog toolkit's CATHookupNotification: a notification sent between dialogs, carrying a name.
namespace com.quavanex.catjdialog
{
    public class CATHookupNotification : CATNotification, java.lang.Cloneable
    {
        private readonly object _name;

        public CATHookupNotification(object name) { _name = name; }

        public virtual object getName() { return _name; }

        /// <summary>The object the notification carries (the one given to the constructor).</summary>
        public virtual object getObject() { return _name; }

        /// <summary>Hookup notifications match by class and object: a callback set on one whose object is null is called
        /// for every one of its class.</summary>
        public override bool Equals(object obj)
        {
            if (obj == null || obj.GetType() != GetType()) return false;
            object other = ((CATHookupNotification)obj)._name;
            return _name == null || other == null || _name.Equals(other);
        }
        public override int GetHashCode() { return GetType().GetHashCode(); }

        /// <summary>Object.clone: a shallow copy.</summary>
        public new virtual object MemberwiseClone() { return base.MemberwiseClone(); }
    }
}
