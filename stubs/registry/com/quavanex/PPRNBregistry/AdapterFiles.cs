// Stand-in helper of the navigator registry: reads an adapter's declaration
// <CATInstallPath>/resources/pprregistry/access/<adapter>.XMLAdapter (its Impl properties and SettingsLayout), and
// creates a class named there.
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;

namespace com.quavanex.PPRNBregistry
{
    internal static class AdapterFiles
    {
        /// <summary>The environment of the current session, else a default one.</summary>
        internal static CATEnvironment Env(CATSession session)
        {
            if (session == null) session = CATSession.getCurrentSession();
            return session != null && session.getEnv() != null ? session.getEnv() : new CATEnvironment();
        }

        /// <summary>The adapter's declaration, or null.</summary>
        internal static CATXMLNode Declaration(CATEnvironment env, string adapter)
        {
            if (adapter == null) return null;
            return CATXMLNode.createNode(CATUtilities.searchFile(env.getValue("CATInstallPath", null), "resources/pprregistry/access/" + adapter + ".XMLAdapter"));
        }

        /// <summary>The child of that tag, or null.</summary>
        internal static CATXMLNode Child(CATXMLNode node, string tag)
        {
            if (node == null) return null;
            for (java.util.Enumeration e = node.getChildren(); e.hasMoreElements(); )
            {
                CATXMLNode c = (CATXMLNode)e.nextElement();
                if (c.getTag() == tag) return c;
            }
            return null;
        }

        /// <summary>The Value of the adapter's &lt;Impl Id="id"/&gt;, or null.</summary>
        internal static string Impl(CATEnvironment env, string adapter, string id)
        {
            CATXMLNode node = Declaration(env, adapter);
            if (node == null) return null;
            for (java.util.Enumeration e = node.getChildren(); e.hasMoreElements(); )
            {
                CATXMLNode c = (CATXMLNode)e.nextElement();
                if (c.getTag() == "Impl" && c.getAttr("Id", null) == id) return c.getAttr("Value", null);
            }
            return null;
        }

        /// <summary>A new instance of the class of that full name, from the loaded assemblies; null when none.</summary>
        internal static object Create(string className)
        {
            if (className == null) return null;
            foreach (global::System.Reflection.Assembly a in global::System.AppDomain.CurrentDomain.GetAssemblies())
            {
                global::System.Type t = a.GetType(className);
                if (t != null) return global::System.Activator.CreateInstance(t);
            }
            return null;
        }
    }
}
