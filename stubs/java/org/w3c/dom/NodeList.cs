// Stand-in for org.w3c.dom.NodeList.
namespace org.w3c.dom
{
    public interface NodeList
    {
        int getLength();
        /// <summary>The node at index, or null when out of range.</summary>
        Node item(int index);
    }
}
