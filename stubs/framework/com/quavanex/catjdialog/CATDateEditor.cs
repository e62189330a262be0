// Stand-in for the dialog toolkit's CATDateEditor: a date entry, holding its date.
using com.quavanex.catjsystem;

namespace com.quavanex.catjdialog
{
    public class CATDateEditor : CATDialog
    {
        private CATDate _date;

        public CATDateEditor(CATDialog parent, string name) : base(parent, name) { }

        public virtual void setDate(CATDate date) { _date = date; }
        public virtual CATDate getDate() { return _date; }
    }
}
