// Stand-in for the framework's CATUtilities: finding files under the install path, which may hold several
// roots separated by ';'.
using System.Collections.Generic;

namespace com.quavanex.catjsystem
{
    public static class CATUtilities
    {
        /// <summary>The first root in which relativePath exists, as a File; null when none has it.</summary>
        public static java.io.File searchFile(string installPath, string relativePath)
        {
            if (installPath == null || relativePath == null) return null;
            foreach (string root in Roots(installPath))
            {
                string path = Combine(root, relativePath);
                if (global::System.IO.File.Exists(path) || global::System.IO.Directory.Exists(path)) return new java.io.File(path);
            }
            return null;
        }

        /// <summary>The base names (without extension) of the files in relativeDir with that extension, over
        /// every root, each name once, in root then name order; an empty array when there are none.</summary>
        public static string[] searchFileNames(string installPath, string relativeDir, string extension)
        {
            List<string> names = new List<string>();
            if (installPath != null)
                foreach (string root in Roots(installPath))
                {
                    string dir = Combine(root, relativeDir);
                    if (!global::System.IO.Directory.Exists(dir)) continue;
                    string[] files = global::System.IO.Directory.GetFiles(dir, "*" + extension);
                    global::System.Array.Sort(files, global::System.StringComparer.Ordinal);
                    foreach (string f in files)
                    {
                        string name = global::System.IO.Path.GetFileName(f);
                        if (!name.EndsWith(extension, global::System.StringComparison.Ordinal)) continue;
                        name = name.Substring(0, name.Length - extension.Length);
                        if (!names.Contains(name)) names.Add(name);
                    }
                }
            return names.ToArray();
        }

        /// <summary>The files with that extension in relativeDir under every root, in root then name order;
        /// an empty array when there are none.</summary>
        public static java.io.File[] searchFiles(string installPath, string relativeDir, string extension)
        {
            List<java.io.File> files = new List<java.io.File>();
            if (installPath != null)
                foreach (string root in Roots(installPath))
                {
                    string dir = Combine(root, relativeDir);
                    if (!global::System.IO.Directory.Exists(dir)) continue;
                    string[] found = global::System.IO.Directory.GetFiles(dir, "*" + extension);
                    global::System.Array.Sort(found, global::System.StringComparer.Ordinal);
                    foreach (string f in found)
                        if (f.EndsWith(extension, global::System.StringComparison.Ordinal)) files.Add(new java.io.File(f));
                }
            return files.ToArray();
        }

        private static IEnumerable<string> Roots(string installPath)
        {
            foreach (string r in installPath.Split(';'))
                if (r.Trim().Length > 0) yield return r.Trim();
        }

        private static string Combine(string root, string relative)
        {
            relative = relative.Replace('\\', '/').TrimStart('/');
            return global::System.IO.Path.Combine(root, relative.Replace('/', global::System.IO.Path.DirectorySeparatorChar));
        }
    }
}
