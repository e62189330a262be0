// Stand-in for the dialog toolkit's CATButton: a push button and its activation notification.
namespace com.quavanex.catjdialog
{
    public class CATButton : CATDialog
    {
        private readonly CATNotification _activated = new CATNotification();
        private string _title;
        private bool _enabled = true;

        public CATButton(CATDialog parent, string name) : base(parent, name) { }

        public virtual void setTitle(string title) { _title = title; }
        public virtual string getTitle() { return _title; }
        public virtual void setEnable(bool enabled) { _enabled = enabled; }
        public virtual bool getEnable() { return _enabled; }
        public virtual CATNotification getButtonActivatedNotification() { return _activated; }

        /// <summary>The user pushes the button.</summary>
        public virtual void push() { sendNotification(_activated); }
    }
}
