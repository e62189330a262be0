// Stand-in for the framework's catjsyhttp.ISerializable: an object the HTTP layer writes out as a message body.
namespace com.quavanex.catjsystem.catjsyhttp
{
    public interface ISerializable
    {
        void serialize(java.io.OutputStream stream);
    }
}
