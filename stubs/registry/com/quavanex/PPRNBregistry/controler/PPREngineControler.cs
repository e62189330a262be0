// Stand-in for the registry's PPREngineControler: hands out the web-service engine.
namespace com.quavanex.PPRNBregistry.controler
{
    public class PPREngineControler
    {
        private static readonly PPRWSEngine Engine = new PPRWSEngine();

        public static PPRWSEngine getPPRWSEngine() { return Engine; }
    }
}
