// Stand-in for the dialog toolkit's CATCheckBox: a checked or unchecked box and its state-change notification.
namespace com.quavanex.catjdialog
{
    public class CATCheckBox : CATDialog
    {
        private readonly CATNotification _changed = new CATNotification();
        private string _title;
        private bool _state, _enabled = true;

        public CATCheckBox(CATDialog parent, string name) : base(parent, name) { }

        public virtual void setTitle(string title) { _title = title; }
        public virtual void setState(bool state) { _state = state; }
        public virtual bool getState() { return _state; }
        public virtual void setEnable(bool enabled) { _enabled = enabled; }
        public virtual bool getEnable() { return _enabled; }
        public virtual CATNotification getStateChangedNotification() { return _changed; }

        /// <summary>The user ticks or unticks the box.</summary>
        public virtual void click() { _state = !_state; sendNotification(_changed); }
    }
}
