// Stand-in for org.w3c.dom.NodeList.
namespace org.w3c.dom
{
    public interface NodeList
    {
        int getLength();
        Node item(int index);
    }
}
