// Stand-in for the maker's HTTP layer callback catjsyhttp.IDeserializable: reads a reply body.
namespace com.quavanex.catjsystem.catjsyhttp
{
    public interface IDeserializable
    {
        void deserialize(java.io.InputStream iInputStream);
    }
}
