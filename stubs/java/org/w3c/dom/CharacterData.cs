// Stand-in for org.w3c.dom.CharacterData.
namespace org.w3c.dom
{
    public interface CharacterData : Node
    {
        string getData();
        void setData(string data);
    }
}
