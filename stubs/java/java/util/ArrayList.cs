// Stand-in for java.util.ArrayList.
namespace java.util
{
    public class ArrayList : AbstractList
    {
        public ArrayList() { }
        public ArrayList(int initialCapacity) : base(initialCapacity) { }
    }
}
