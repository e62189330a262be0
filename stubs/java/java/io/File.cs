// Stand-in for java.io.File: a path name, over System.IO.
namespace java.io
{
    public class File
    {
        private readonly string _path;

        public File(string path) { _path = path; }

        public virtual string getPath() { return _path; }

        /// <summary>The last name in the path, as Java gives it.</summary>
        public virtual string getName() { return global::System.IO.Path.GetFileName(_path); }

        public virtual bool exists() { return global::System.IO.File.Exists(_path) || global::System.IO.Directory.Exists(_path); }

        public override string ToString() { return _path; }
    }
}
