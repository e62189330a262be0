// Stand-in for the maker's HTTP layer callback catjsyhttp.ISerializable: writes a request body.
namespace com.quavanex.catjsystem.catjsyhttp
{
    public interface ISerializable
    {
        void serialize(java.io.OutputStream iOutputStream);
    }
}
