// Stand-in for the framework's com.quavanex.plmsecssobase.SSOCredentialSetParser: reads a .credentialSet file,
// <CredentialSet><Credential name="..." type="..."/>...</CredentialSet>, into credential descriptors.
using System.Collections.Generic;
using System.Xml.Linq;

namespace com.quavanex.plmsecssobase
{
    public class SSOCredentialSetParser
    {
        private readonly List<SSOCredentialDescriptor> _descriptors = new List<SSOCredentialDescriptor>();

        /// <summary>Adds the file's descriptors; a missing file (or null) adds none.</summary>
        public virtual void loadCredentials(java.io.File file)
        {
            if (file == null || !file.exists()) return;
            foreach (XElement c in XDocument.Load(file.getPath()).Root.Elements("Credential"))
                _descriptors.Add(new SSOCredentialDescriptor((string)c.Attribute("name"), (string)c.Attribute("type")));
        }

        public virtual SSOCredentialDescriptor[] getAllDescriptors() { return _descriptors.ToArray(); }
    }
}
