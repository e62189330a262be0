// Stand-in for java.beans.PropertyChangeEvent: a named property's old and new value.
namespace java.beans
{
    public class PropertyChangeEvent : java.util.EventObject
    {
        private readonly string _propertyName;
        private readonly object _oldValue;
        private readonly object _newValue;

        public PropertyChangeEvent(object source, string propertyName, object oldValue, object newValue) : base(source)
        {
            _propertyName = propertyName;
            _oldValue = oldValue;
            _newValue = newValue;
        }

        public virtual string getPropertyName() { return _propertyName; }
        public virtual object getOldValue() { return _oldValue; }
        public virtual object getNewValue() { return _newValue; }
    }
}
