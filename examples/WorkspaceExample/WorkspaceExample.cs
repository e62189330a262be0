// Example: `dotnet run --project examples/WorkspaceExample [-- workDir]`. The settings go to workDir (a new temporary
// folder by default): the repository's, with the tables in a schema named after workDir's folder, on the PostgreSQL
// server they name; the declaration files come from the repository's resources/.
// Each implementation in turn (setting PPRAccess.Implementation): tables, admin and user folder trees, a
// document with content, listings, rename, read checks, deletes, and the error for a missing workspace.
using System;
using System.IO;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsyenv;
using com.quavanex.enovcollaborativeworkspace.enovcwsinterfaces;
using com.quavanex.enovcollaborativeworkspace.exception;
using com.quavanex.enovfederationaccess.enovfedeutils;
using com.quavanex.PPRNBbase.uid;

public static class WorkspaceExample
{
    public static int Main(string[] args)
    {
        // The default folder is new on every run, so its tables land in a fresh schema named after
        // it.
        string work = args.Length > 0 ? args[0] : Path.Combine(Path.GetTempPath(), "pprworkspace-" + Guid.NewGuid().ToString("N"));
        CATEnvironment env = new CATEnvironment("example");
        // The settings file written below lives in work, which is listed ahead of the installation
        // that supplies the other resources.
        env.setValue("CATInstallPath", work + ";" + CATEnvironment.FindInstallPath());
        Console.WriteLine("work folder: " + work);
        // Both implementations use the same work folder and schema name; the settings file is
        // rewritten before each run.
        foreach (string implementation in new[] { "JDBC", "Oracle" })
        {
            Directory.CreateDirectory(Path.Combine(work, "resources", "settings"));
            // The repository's settings come first, then the Implementation and Schema lines.
            // Trimming the trailing separator keeps "/tmp/x/" giving the schema "x" rather than an
            // empty name.
            File.WriteAllText(Path.Combine(work, "resources", "settings", "PPRAccess.properties"), File.ReadAllText(Path.Combine(CATEnvironment.FindInstallPath(), "resources", "settings", "PPRAccess.properties"))
                + "\nImplementation=" + implementation + "\nSchema=" + Path.GetFileName(Path.TrimEndingDirectorySeparator(Path.GetFullPath(work))) + "\n");
            Run(env);
        }
        return 0;
    }

    private static void Run(CATEnvironment env)
    {
        // The admin session has to create the tables and admin content before any user session
        // works on them.
        CATSession admin = new CATSession("admin", env, "Administrator");
        CATSession.setCurrentSession(admin);
        PPRAccess access = PPRAccessFactory.getAccess(admin);
        Console.WriteLine("== " + access.GetType().Name);
        access.createTableandViews();
        access.CreateContentAdmin();

        CATSession alice = new CATSession("alice", env, "alice");
        CATSession.setCurrentSession(alice);
        access = PPRAccessFactory.getAccess(alice);
        // A new GUID per run gives alice's home workspace an id that no earlier run used.
        string home = access.CreateWorkspaceHomeIfNotExist("alice", PortalUID.getPortalUID("Workspace", "default", "Workspace#Workspace_ID#" + Guid.NewGuid().ToString("N"), "Workspace").ToString());
        new FolderCreationUtils("alice").createUserContent(alice, home);
        Print("alice's folders", access.getAllWSChild(home), "RichAtt:Workspace_Name");

        int projectsRoot = FolderClassificationUtils.getInstance(alice).getRootForCategory("projects");
        // The root number of the category is passed on as a string.
        string projects = access.getWIDFromTypeWorkspace("" + projectsRoot, "alice");
        string did = access.CreateDocBase(null, "notes.txt", projects, "alice", "in", com.ms.vjsharp.lang.StringImpl.getBytes("hello workspace"), "text/plain");
        Print("documents in " + access.getWNameFromWID(projects), access.getDocsFromWSID(projects), "RichAtt:Document_Name");
        Print("children of " + access.getWNameFromWID(projects), access.getAllWSChild(projects), "RichAtt:Workspace_Name");
        Console.WriteLine("content of notes.txt: " + access.getContentFromDocument(did));
        Console.WriteLine("created on: " + ((ENOVMap) access.getAllFromDocument(did).elementAt(0)).get("RichAtt:Document_CreationDate"));

        // The new name carries the implementation's class name, so the two runs give different
        // document names.
        access.UpdateDocName(did, "notes-" + access.GetType().Name + ".txt");
        access.UpdateWSName(projects, "Projects");
        Print("after rename, documents in " + access.getWNameFromWID(projects), access.getDocsFromWSID(projects), "RichAtt:Document_Name");

        CATSession bob = new CATSession("bob", env, "bob");
        PortalUID projectsUid = PortalUID.getPortalUID(projects);
        Console.WriteLine("alice reads Projects: " + ENOVACLUtils.canUserReadWorkspace(alice, projectsUid));
        // This ACL grants Read to carol alone, and bob's check is made only after it is set on
        // Projects.
        CATACL acl = new CATACL();
        acl.grant("carol", new CATSecurityToken("Read"));
        access.UpdateWSACL(projects, acl);
        Console.WriteLine("bob reads Projects (ACL carol:Read): " + ENOVACLUtils.canUserReadWorkspace(bob, projectsUid));

        access.deleteDocWithDID(did);
        Console.WriteLine("notes deleted: " + !access.isDocExist(did));
        try
        {
            // This uid names a workspace id that nothing here creates; the expected
            // WkAccessException's key is printed.
            access.deleteWS("UID/Workspace/default/Workspace#Workspace_ID#missing.Workspace");
        }
        catch (WkAccessException e)
        {
            Console.WriteLine("delete of a missing workspace: " + e.GetType().Name + " " + e.getKey());
        }
    }

    private static void Print(string title, ENOVContainer rows, string key)
    {
        Console.Write(title + ":");
        for (int i = 0; i < rows.size(); i++)
            Console.Write(" [" + ((ENOVMap) rows.elementAt(i)).get(key) + "]");
        Console.WriteLine();
    }
}
