// Stand-in for the framework's com.quavanex.plmsecssobase.SSORepositoryFactory: gives the SSO repository of an install path.
namespace com.quavanex.plmsecssobase
{
    public class SSORepositoryFactory
    {
        private readonly string _installPath;

        public SSORepositoryFactory(string installPath) { _installPath = installPath; }

        /// <summary>The directory stand-in kept in resources/ssorepository/SSORepository.xml under the install path's
        /// first root.</summary>
        public virtual DirectoryAccessInterface getSSORepository()
        {
            string root = (_installPath ?? "").Split(';')[0].Trim();
            return new SSODirectoryRepository(global::System.IO.Path.Combine(root, "resources", "ssorepository", "SSORepository.xml"));
        }
    }
}
