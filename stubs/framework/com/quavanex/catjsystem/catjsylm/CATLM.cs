// Stand-in for the framework's licence manager CATLM. There is no licence server: every product is refused.
namespace com.quavanex.catjsystem.catjsylm
{
    public class CATLM
    {
        public virtual bool isProductAuthorized(CATLMContext context, string product) { return false; }
    }
}
