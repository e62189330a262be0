// Stand-in for the framework's com.quavanex.plmsecssobase.SSORepositoryFactory: gives the SSO repository of an install path.
namespace com.quavanex.plmsecssobase
{
    public class SSORepositoryFactory
    {
        private readonly string _installPath;

        public SSORepositoryFactory(string installPath) { _installPath = installPath; }

        /// <summary>The directory stand-in kept in &lt;installPath&gt;/resources/ssorepository/SSORepository.xml.</summary>
        public virtual DirectoryAccessInterface getSSORepository()
        {
            return new SSODirectoryRepository(global::System.IO.Path.Combine(_installPath, "resources", "ssorepository", "SSORepository.xml"));
        }
    }
}
