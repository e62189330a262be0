// Stand-in for org.w3c.dom.NamedNodeMap.
namespace org.w3c.dom
{
    public interface NamedNodeMap
    {
        int getLength();
        Node item(int index);
        Node getNamedItem(string name);
    }
}
