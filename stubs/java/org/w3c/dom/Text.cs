// Stand-in for org.w3c.dom.Text.
namespace org.w3c.dom
{
    public interface Text : Node
    {
        string getData();
    }
}
