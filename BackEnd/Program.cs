// The program's start: `BackEnd <Class> [args]` runs that class's main(string[]) as `java <class>`
// would; the exit code is 0 when main returns, the one main gives through java.lang.System.exit,
// or 1 when main throws. `BackEnd serve` starts the portal back end (Portal.cs).
using System;
using System.Collections.Generic;

namespace BackEnd
{
    public static class Program
    {
        private static readonly Dictionary<string, Action<string[]>> Mains = new Dictionary<string, Action<string[]>>
        {
            { "DNBSORWSSocketServer", com.quavanex.dnbsorwebservices.dnbsorws.DNBSORWSSocketServer.main },
            { "ReleaseUtil", com.quavanex.Base.System.ReleaseUtil.main },
            { "ReleaseControl", com.quavanex.Base.System.ReleaseControl.main },
            { "serve", Portal.serve },
            { "ENOVTranslationStack", com.quavanex.enovtranslationservices.msg.ENOVTranslationStack.main },
        };

        public static int Main(string[] args)
        {
            if (args.Length == 0 || !Mains.TryGetValue(args[0], out Action<string[]> main))
            {
                Console.Error.WriteLine("usage: BackEnd <Class> [args], Class one of: " + string.Join(", ", Mains.Keys));
                return 2;
            }
            string[] rest = args[1..];
            try
            {
                main(rest);
                return 0;
            }
            catch (Exception e)
            {
                java.lang.System.err.println("Exception in thread \"main\" " + java.lang.Throwable.JavaString(e));
                return 1;
            }
        }
    }
}
