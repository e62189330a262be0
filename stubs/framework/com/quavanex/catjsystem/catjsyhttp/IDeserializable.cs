// Stand-in for the framework's catjsyhttp.IDeserializable: an object the HTTP layer fills from a message body.
namespace com.quavanex.catjsystem.catjsyhttp
{
    public interface IDeserializable
    {
        void deserialize(java.io.InputStream stream);
    }
}
