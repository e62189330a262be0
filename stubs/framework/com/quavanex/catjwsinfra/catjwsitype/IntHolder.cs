// Stand-in for the framework's com.quavanex.catjwsinfra.catjwsitype.IntHolder: an out parameter holding an int.
namespace com.quavanex.catjwsinfra.catjwsitype
{
    public class IntHolder
    {
        private int _value;
        public virtual int getValue() { return _value; }
        public virtual void setValue(int value) { _value = value; }
    }
}
