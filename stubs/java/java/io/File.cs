// Stand-in for java.io.File: a path name over System.IO.
using System.IO;

namespace java.io
{
    public class File
    {
        public static readonly char separatorChar = Path.DirectorySeparatorChar;
        public static readonly string separator = Path.DirectorySeparatorChar.ToString();
        public static readonly char pathSeparatorChar = Path.PathSeparator;
        public static readonly string pathSeparator = Path.PathSeparator.ToString();

        private readonly string _path;

        public File(string pathname) { _path = pathname ?? throw new java.lang.NullPointerException(); }
        public File(string parent, string child) { _path = parent == null ? child : Join(parent, child); }
        public File(File parent, string child) { _path = parent == null ? child : Join(parent._path, child); }

        private static string Join(string parent, string child)
        {
            if (parent.Length == 0) return separator + child;
            return parent.EndsWith(separator) ? parent + child : parent + separator + child;
        }

        public virtual string getPath() { return _path; }
        public virtual string getName() { int i = _path.LastIndexOfAny(new[] { '/', '\\' }); return i < 0 ? _path : _path.Substring(i + 1); }
        public virtual string getAbsolutePath() { return Path.GetFullPath(_path.Length == 0 ? "." : _path); }
        public virtual string getParent() { string p = Path.GetDirectoryName(_path); return string.IsNullOrEmpty(p) ? null : p; }
        public virtual bool exists() { return System.IO.File.Exists(_path) || Directory.Exists(_path); }
        public virtual bool isDirectory() { return Directory.Exists(_path); }
        public virtual bool isFile() { return System.IO.File.Exists(_path); }
        /// <summary>
        /// Only checks that the path exists; Java also checks read permission.
        /// </summary>
        public virtual bool canRead() { return exists(); }

        /// <summary>False when the file or folder is missing or read-only.</summary>
        public virtual bool canWrite()
        {
            if (Directory.Exists(_path)) return (new DirectoryInfo(_path).Attributes & FileAttributes.ReadOnly) == 0;
            return System.IO.File.Exists(_path) && !new FileInfo(_path).IsReadOnly;
        }
        public virtual long length() { return isFile() ? new FileInfo(_path).Length : 0L; }
        /// <summary>
        /// A failure throws from CreateDirectory instead of returning false as Java does.
        /// </summary>
        public virtual bool mkdirs() { if (exists()) return false; Directory.CreateDirectory(_path); return true; }

        public virtual bool delete()
        {
            try
            {
                if (System.IO.File.Exists(_path)) { System.IO.File.Delete(_path); return true; }
                if (Directory.Exists(_path)) { Directory.Delete(_path); return true; }
            }
            catch (System.IO.IOException) { }
            catch (System.UnauthorizedAccessException) { }
            return false;
        }

        /// <summary>The names in this directory, or null when it is not one.</summary>
        public virtual string[] list()
        {
            if (!Directory.Exists(_path)) return null;
            string[] all = Directory.GetFileSystemEntries(_path);
            for (int i = 0; i < all.Length; i++) all[i] = Path.GetFileName(all[i]);
            return all;
        }

        public virtual File[] listFiles()
        {
            string[] names = list();
            if (names == null) return null;
            File[] files = new File[names.Length];
            for (int i = 0; i < names.Length; i++) files[i] = new File(this, names[i]);
            return files;
        }

        public override bool Equals(object o) { return o is File f && f._path == _path; }
        public override int GetHashCode() { return _path.GetHashCode(); }
        public override string ToString() { return _path; }
    }
}
