// Stand-in for the directory server behind the SSO repository: users, their application instances, default
// instances and credentials, and application descriptors, kept in one XML file that save() writes:
// <SSORepository><Application name="a"><Descriptor name="login" type="text"/></Application>
//   <User name="u"><Application name="a" default="i"><Instance name="i"><Credential name="login">v</Credential>...
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;

namespace com.quavanex.plmsecssobase
{
    public class SSODirectoryRepository : DirectoryAccessInterface, SSOIServerRepository
    {
        private readonly string _file;
        private XElement _root = new XElement("SSORepository");

        public SSODirectoryRepository(string file) { _file = file; }

        /// <summary>Reads the file if there is one: 0, or 1 when it can't be read.</summary>
        public virtual int init(string serverName)
        {
            try
            {
                if (global::System.IO.File.Exists(_file)) _root = XDocument.Load(_file).Root;
                return 0;
            }
            catch (global::System.Exception e) when (e is global::System.Xml.XmlException || e is global::System.IO.IOException)
            {
                return 1;
            }
        }

        public virtual void save()
        {
            try
            {
                global::System.IO.Directory.CreateDirectory(global::System.IO.Path.GetDirectoryName(_file));
                new XDocument(_root).Save(_file);
            }
            catch (global::System.Exception e) when (e is global::System.IO.IOException || e is global::System.UnauthorizedAccessException)
            {
                throw new DirectoryAccessException("Cannot save the SSO repository: " + e.Message);
            }
        }

        private static XElement Named(XElement parent, string tag, string name)
        {
            return parent?.Elements(tag).FirstOrDefault(e => (string)e.Attribute("name") == name);
        }

        private XElement UserApp(string user, string application) { return Named(Named(_root, "User", user), "Application", application); }

        private static XElement Add(XElement parent, string tag, string name)
        {
            XElement e = Named(parent, tag, name);
            if (e == null) parent.Add(e = new XElement(tag, new XAttribute("name", name)));
            return e;
        }

        public virtual SSOCredentialDescriptor[] getApplicationDescriptors(string application)
        {
            if (!getAllRegisteredApplication().Contains(application))
                throw new DirectoryAccessException("Unknown SSO application: " + application);
            XElement app = Named(_root, "Application", application);
            if (app == null) return new SSOCredentialDescriptor[0];
            return app.Elements("Descriptor").Select(d => new SSOCredentialDescriptor((string)d.Attribute("name"), (string)d.Attribute("type"))).ToArray();
        }

        /// <summary>The applications described here and those any user has instances of.</summary>
        public virtual string[] getAllRegisteredApplication()
        {
            return _root.Elements("Application").Concat(_root.Elements("User").Elements("Application"))
                .Select(a => (string)a.Attribute("name")).Distinct().ToArray();
        }

        public virtual string[] getAllSSOUsers()
        {
            return _root.Elements("User").Select(u => (string)u.Attribute("name")).ToArray();
        }

        /// <summary>The user's default instance of the application, or null when none is set.</summary>
        public virtual string getDefaultInstanceName(string user, string application)
        {
            return (string)UserApp(user, application)?.Attribute("default");
        }

        public virtual string[] getUserApplicationInstances(string user, string application)
        {
            XElement app = UserApp(user, application);
            return app == null ? new string[0] : app.Elements("Instance").Select(i => (string)i.Attribute("name")).ToArray();
        }

        public virtual SSOCredential[] getUserCredentials(string user, string application, string instance)
        {
            XElement inst = Named(UserApp(user, application), "Instance", instance);
            if (inst == null)
                throw new DirectoryAccessException("No instance " + instance + " of " + application + " for " + user);
            List<SSOCredential> result = new List<SSOCredential>();
            foreach (XElement c in inst.Elements("Credential"))
            {
                SSOCredential credential = new SSOCredential();
                credential.setCredentialName((string)c.Attribute("name"));
                credential.setCredentialApplicationID(instance);
                credential.setOwner(user);
                credential.setCredentialApplicationType(application);
                credential.setCredentialValue(c.Value);
                result.Add(credential);
            }
            return result.ToArray();
        }

        public virtual void setDefaultInstanceName(string user, string application, string instance)
        {
            XElement app = UserApp(user, application);
            if (Named(app, "Instance", instance) == null)
                throw new DirectoryAccessException("No instance " + instance + " of " + application + " for " + user);
            app.SetAttributeValue("default", instance);
        }

        /// <summary>Creates the user's instance if needed and replaces its credentials.</summary>
        public virtual void setUserCredentials(string user, string application, string instance, SSOCredential[] credentials)
        {
            if (string.IsNullOrEmpty(user) || string.IsNullOrEmpty(application) || string.IsNullOrEmpty(instance))
                throw new DirectoryAccessException("An SSO entry needs a user, an application and an instance name");
            XElement inst = Add(Add(Add(_root, "User", user), "Application", application), "Instance", instance);
            inst.RemoveNodes();
            foreach (SSOCredential c in credentials ?? new SSOCredential[0])
                inst.Add(new XElement("Credential", new XAttribute("name", c.getCredentialName() ?? ""), c.getCredentialValue() ?? ""));
        }

        /// <summary>Removes the instance (and its default mark); an application left without instances goes too.</summary>
        public virtual void unsetUserCredentials(string user, string application, string instance)
        {
            XElement app = UserApp(user, application);
            XElement inst = Named(app, "Instance", instance);
            if (inst == null)
                throw new DirectoryAccessException("No instance " + instance + " of " + application + " for " + user);
            inst.Remove();
            if ((string)app.Attribute("default") == instance) app.Attribute("default").Remove();
            if (!app.Elements("Instance").Any()) app.Remove();
        }
    }
}
