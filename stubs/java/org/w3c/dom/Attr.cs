// Stand-in for org.w3c.dom.Attr.
namespace org.w3c.dom
{
    public interface Attr : Node
    {
        string getName();
        string getValue();
    }
}
