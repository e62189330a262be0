// Stand-in for java.util.LinkedList (same behaviour as the list base; positions are kept in an array).
namespace java.util
{
    public class LinkedList : AbstractList
    {
        public LinkedList() { }
    }
}
