// Stand-in for the framework's CATUUID: a new unique identifier, as text.
namespace com.quavanex.catjsystem
{
    public class CATUUID
    {
        private readonly string _id = global::System.Guid.NewGuid().ToString("N");

        public override string ToString() { return _id; }
    }
}
