// Stand-in for the framework's com.quavanex.catjwsinfra.catjwsitype.StringHolder: an out parameter holding a string.
namespace com.quavanex.catjwsinfra.catjwsitype
{
    public class StringHolder
    {
        private string _value;
        public virtual string getValue() { return _value; }
        public virtual void setValue(string value) { _value = value; }
    }
}
