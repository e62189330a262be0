// Stand-in for the registry's ActionRepSet: the actions an adapter offers on objects.
namespace com.quavanex.PPRNBregistry.action.defaultkit
{
    public class ActionRepSet
    {
        private readonly java.util.Vector _reps = new java.util.Vector();

        public virtual void addActionRep(ActionRep rep) { _reps.addElement(rep); }
        public virtual int size() { return _reps.size(); }
        public virtual ActionRep getActionRep(int index) { return (ActionRep)_reps.elementAt(index); }
    }
}
