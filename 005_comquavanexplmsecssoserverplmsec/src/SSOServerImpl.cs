/*
 * Acts as a single sign-on credential server. It answers questions about which applications exist,
 * what credential fields each one has, and which instances and credentials a user holds. It
 * combines credential-set files found under the install path with an optional directory
 * repository, set up once in the constructor. Methods without a user argument resolve the
 * authenticated user and then call the matching BySSOUsername method, which forwards to the
 * repository. Any DirectoryAccessException is traced and rethrown as CATServiceException with
 * SERVICE_ERROR. Two static caches, the registered application names and the per-application
 * descriptors, are filled on first use and shared by every instance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.IO;

using com.quavanex.plmsecssoserver.plmsessosrvinterfaces;
using com.quavanex.catjsystem;
using com.quavanex.catjsystem.catjsysso;
using com.quavanex.plmsecssobase;
using com.quavanex.catjwsinfra;
using com.quavanex.catjsystem.catjsyhttp;
using com.quavanex.catjsystem.catjsymonitor;
using com.quavanex.catjsystem.catjsyxmlapp;

namespace com.quavanex.plmsecssoserver.plmsecssosrvimpl
{
  public partial class SSOServerImpl : SSOIServer, SSOIServerAdmin, ISerializable, IDeserializable
  {
	/// <summary>
	/// Trace level passed to mon.isTracing; every trace message in this class is guarded by this
	/// level.
	/// </summary>
	private const int SSOSERVER_BASIC = 1;
	/// <summary>
	/// Error code carried by every CATServiceException thrown here, whatever the cause.
	/// </summary>
	private const int SERVICE_ERROR = 1;

	/// <summary>
	/// Host name passed to the repository's init; it stays null when the factory yields no
	/// SSOIServerRepository.
	/// </summary>
	private String _serverName;
	private static CATIMonitor mon = CATMonitorServices.createTrace("SSOServer/SSOServerImpl");
	/// <summary>
	/// Directory repository used by every BySSOUsername method; null means each of those methods
	/// throws "not implemented".
	/// </summary>
	private DirectoryAccessInterface _repo;
	/// <summary>
	/// Set only by deserialize, from the content of an SSOUser root element; starts as "".
	/// </summary>
	private String _currentUser;
	/// <summary>
	/// Static cache of application names taken from credentialSet file names; null until the first
	/// lookup, then kept for the life of the process.
	/// </summary>
	private static String[] _internalRegisteredApplication;
	/// <summary>
	/// Static cache from application name to its parsed SSOCredentialDescriptor array; an empty
	/// array is cached like any other result.
	/// </summary>
	private static java.util.Hashtable _internalCredentialDescrTable = new java.util.Hashtable();
	/// <summary>
	/// Application type name that getUserCredentials answers from the session token instead of the
	/// repository.
	/// </summary>
	private const String SSO_SERVER = "SSO_Server_Application";
	
	/// <summary>
	/// Constructeur
	/// </summary>
	public SSOServerImpl()
	{
        if (mon.isTracing(SSOSERVER_BASIC))
        {
        
            mon.traceText("SSOServer Default Implementation Started");
        }

	    // The repository starts as null, so a factory failure or an init failure leaves every
	    // repository-backed method throwing.
	    _repo = null;
        _currentUser = "";
				
		// get install path for SSORepositoryFactory
		CATSession ses = CATSession.getCurrentSession();
		// Empty install path when the session environment has no CATInstallPath entry.
		String installPath  = ses.getEnv().getValue("CATInstallPath", "");
					
		// get the SSO Repository
		SSORepositoryFactory f	= new SSORepositoryFactory(installPath);
		// The factory decides the repository implementation; only an SSOIServerRepository is
		// initialised and used later.
		_repo					= f.getSSORepository();
	    if ((_repo != null) && _repo is SSOIServerRepository)
        {
            // The local host name identifies this server to the repository's init.
            _serverName = getHostInformation();
            try
            {
                // A non-zero return from init counts as failure and clears _repo below.
                int retVal = ((SSOIServerRepository)_repo).init(_serverName);
                if (retVal != 0)
                {
                    // Clearing _repo here sends every later repository call into the "not
                    // implemented" branch.
                    _repo = null;
                    if (mon.isTracing(SSOSERVER_BASIC))
                    {
                        mon.traceText("SSOServer Repository : initialisation FAILED");
                    }
                }

                if (mon.isTracing(SSOSERVER_BASIC))
                {
                    mon.traceText("SSOServer Repository : initialisation SUCCESS");
                }
            }
            catch (DirectoryAccessException e)
            {
                // An exception thrown by init is only traced, and _repo keeps the factory's
                // object.
                if (mon.isTracing(SSOSERVER_BASIC))
                {
                    mon.traceText(e.Message);
                }
            }

        }
   }

	/// <summary>
	/// Returns the local host name, or "" when the host cannot be resolved, so the constructor
	/// always passes a non-null name to init.
	/// </summary>
	private String getHostInformation()
	{
		try
		{
            String s1 = java.net.InetAddress.getLocalHost().getHostName();
            return s1;
		}
        catch (java.net.UnknownHostException e)
		{
            return "";
		}
	}

     /// <summary>
     /// Local Cache to retrieve the all the registered Application in 
     /// a cache table.
     /// </summary>
	private String[] getInternalRegisteredApplication()
	{
        // Runs the search only the first time; later calls return the static array even if files
        // have since been added under the install path.
        if (mon.isTracing(SSOSERVER_BASIC))
        {
            mon.traceText("Getting registered Applications");
        }
	    if(_internalRegisteredApplication == null)
        {
		    // get install path for SSORepositoryFactory
		    CATSession ses			= CATSession.getCurrentSession();
		    String installPath		= ses.getEnv().getValue("CATInstallPath", "");
		    // Collects the credentialSet files in resources/credentials under the install path,
		    // built with the platform's directory separator.
		    java.io.File [] searchList		= CATUtilities.searchFiles(installPath, 
														   "resources" 
														  + System.IO.Path.DirectorySeparatorChar
                                                          + "credentials"
                                                          + System.IO.Path.DirectorySeparatorChar, 
 														   "credentialSet");
    		
		    // The result has one entry per file found, so an empty search gives an empty array
		    // rather than null.
		    String[] registeredApplications			= new String[searchList.Length];
		    for(int n=0;n<searchList.Length;n++)
		    {
			    registeredApplications[n]	= searchList[n].getName();
			    // Keeps the file name up to its first '.', for example "Mail.credentialSet" gives
			    // "Mail" and "a.b.credentialSet" gives "a".
			    registeredApplications[n]   
                                                = registeredApplications[n].Substring(0, 
                                                    registeredApplications[n].IndexOf('.'));
                if (mon.isTracing(SSOSERVER_BASIC))
                {
                    mon.traceText(registeredApplications[n]);
                }

		    }
		    // The static field is assigned only once the whole array is built.
		    _internalRegisteredApplication = registeredApplications;
        }
		return _internalRegisteredApplication;
	}

    /// <summary>
    /// Returns the credential field descriptors for one application, loading its credentialSet file
    /// on the first request and then serving it from the static table.
    /// </summary>
    private SSOCredentialDescriptor[] getInternalCredentialDescriptor(String iApplication)
    {
        SSOCredentialDescriptor[] credentialDescriptors = null;
        credentialDescriptors = (SSOCredentialDescriptor[]) _internalCredentialDescrTable.get(iApplication);
        // A name that holds a directory or volume separator is never joined into a file path and
        // is not cached; it yields an empty array, which getApplicationDescriptors treats as "ask
        // the repository".
        if (credentialDescriptors == null && !isPlainFileName(iApplication))
        {
            return new SSOCredentialDescriptor[0];
        }
        if (credentialDescriptors == null) 
        {
            // Cache miss for a plain name, so the file resources/credentials/<name>.credentialSet
            // is located under the install path and parsed.
            SSOCredentialSetParser	parser							= new SSOCredentialSetParser();
            CATSession ses										    = CATSession.getCurrentSession();
            String installPath									    = ses.getEnv().getValue("CATInstallPath", "");
            java.io.File file										= CATUtilities.searchFile(installPath, 
                                                                        "resources" 
                                                                        + System.IO.Path.DirectorySeparatorChar
                                                                        + "credentials" 
                                                                        + System.IO.Path.DirectorySeparatorChar
                                                                        + iApplication 
                                                                        + ".credentialSet");
            parser.loadCredentials(file);
            credentialDescriptors = parser.getAllDescriptors();
            // The parsed array is stored even when it is empty, so the file is not searched for
            // again for this name.
            _internalCredentialDescrTable.put(iApplication, credentialDescriptors);
        }
        return credentialDescriptors;
    }

    /// <summary>
    /// True only for a non-null name containing no directory separator, alternate separator or
    /// volume separator. For example "Mail" passes, while "../Mail" or "C:Mail" fail, on platforms
    /// where those characters are separators.
    /// </summary>
    private static bool isPlainFileName(String iName)
    {
        if (iName == null)
        {
            return false;
        }
        char[] separators = new char[] { System.IO.Path.DirectorySeparatorChar,
                                         System.IO.Path.AltDirectorySeparatorChar,
                                         System.IO.Path.VolumeSeparatorChar };
        return iName.IndexOfAny(separators) < 0;
    }


    public virtual void deserialize(java.io.InputStream stream)
    {
       // The reader uses InputStreamReader's default charset.
       java.io.Reader sr = new java.io.InputStreamReader(stream);
       XmlElement   XMLobj     = (XmlElement) XmlElement.xmlApplication.readXmlStream (sr);
       // Only a root element tagged SSOUser changes state; any other root is ignored and
       // _currentUser keeps its value.
       if (((CATXmlDefaultNode) XMLobj).getTag().Equals("SSOUser"))
       {
            _currentUser = XMLobj.getContent();
       }
    }

    /// <summary>
    /// Writes nothing, so nothing about this object's state is carried across a
    /// serialize/deserialize pair.
    /// </summary>
    public virtual void serialize(java.io.OutputStream stream)
    {

    }

    // Retrieves the LTPAToken information from the current session in a CATCookie[] format
    // Returns a Cookie-compliant String
      private String getLtpaToken() 
      {
            CATSession ses = CATSession.getCurrentSession();

            // Search if it's stored in the session
            CATCookie[] sessionCookies = (CATCookie[]) (ses.getProperty("CATCookies"));
      
            // Didn't find it, maybe it is a volatile session
            if (sessionCookies == null)
            {
                // The persistent property takes priority; volatile cookies are used only when no
                // persistent CATCookies array exists.
                sessionCookies = (CATCookie[]) (ses.getVolatileProperty("CATCookies"));
            }
      
            // If the cookies exist
            if (sessionCookies != null) 
            {
                // The first cookie named exactly "LtpaToken" wins, and later ones with the same
                // name are ignored.
                for (int i = 0; i <sessionCookies.Length;i++) 
                {
                    if ( sessionCookies[i].getName().Equals("LtpaToken")) 
                    {
                        // Set up the token
                        String tokenValue = "LtpaToken=" + sessionCookies[i].getValue();

                        // Restore all single values
                        if (sessionCookies[i].getDomain() != null)
                        {
                            // Domain is added only when present, while Path always appears. For
                            // example value v, domain d and no path give
                            // "LtpaToken=v;Domain=d;Path=/".
                            tokenValue = tokenValue + ";Domain=" + sessionCookies[i].getDomain();
                        }

   	                    if (sessionCookies[i].getPath() != null) 
                        {
                            tokenValue = tokenValue + ";Path=" + sessionCookies[i].getPath();
                        }
                        else 
                        {
                            tokenValue = tokenValue + ";Path=/";
                        }

                        if (mon.isTracing(SSOSERVER_BASIC))
                        {
                            mon.traceText("LTPAToken found");
                        }
                        
                        return tokenValue;
                    }
                }
            }

            // Retrieve the cookie as a variable
            return ((String) ses.getVolatileProperty("SSOToken"));
      }
  
    ///
	/// returns a list of known application descriptors
	///
	public virtual SSOCredentialDescriptor[] getApplicationDescriptors(String iApplicationName)
	{
        // Application credential descriptors: the local credentialSet file is consulted first.
        if (mon.isTracing(SSOSERVER_BASIC))
        {
            mon.traceText("Asking for SSO Credential Descriptor");
        }
        SSOCredentialDescriptor[] iViews = getInternalCredentialDescriptor(iApplicationName);
		// Only an empty local result, either no file or an unsafe name, falls through to the
		// repository; a non-empty file result never reaches it.
		if (iViews.Length <= 0)
        {
            if (_repo != null)
			{
			if (_repo is SSOIServerRepository)
                {
				try
				{
					iViews = ((SSOIServerRepository)_repo).getApplicationDescriptors(iApplicationName);
				}
				catch (DirectoryAccessException e)
				{
                    if (mon.isTracing(SSOSERVER_BASIC))
                    {
                        mon.traceText(e.Message);
                    }
					// The repository's exception message is preserved in the service exception.
					throw new CATServiceException(SERVICE_ERROR, e.Message);
				}
			}
			else{
				throw new CATServiceException(SERVICE_ERROR, "The SSO repository doesn't implements the functianality");
			}
			}
			else {
				throw new CATServiceException(SERVICE_ERROR, "The SSO repository is not implemented");
			}
		}
		return iViews;
	}

	///
	/// returns a list of application names for which there are values
	///
	public virtual String[] getAuthorizedApplications()
	{
        // getAllRegisteredApplication throws when there is no usable repository; the null check
        // handles a null array only.
        String[] Applications = getAllRegisteredApplication();
        if (Applications == null)
        {
            return null;
        }
	    List<String> result = new List<String>();
        for(int n=0;n<Applications.Length;n++)
		{
		    // Each name triggers a separate authorisation check for the authenticated user, so the
		    // cost grows with the number of applications.
		    if (isSSOUserAuthorized(Applications[n]))
            {
                result.Add(Applications[n]);
            }
		}
		// Copies the list into an array, keeping the order of getAllRegisteredApplication.
		String[] iAuthorizedApplications	= new String[result.Count];
		for(int n=0; n<result.Count; n++)
		{
			iAuthorizedApplications[n]		= (String)result[n];
		}
		return iAuthorizedApplications;
	}

	///
	/// Returns the default application instance name for a given application
	///
	public virtual String getDefaultInstanceName(String iApplicationName)
	{
		// The current user is resolved on every call; nothing is cached between calls.
		String iUser = getAuthenticatedUsername();
		return getDefaultInstanceNameBySSOUsername(iUser, iApplicationName);
	}

	///
	/// ReturnS the application instance names for a given application for a SSO USER singon
	///
	public virtual String[] getUserApplicationInstances(String iApplicationName)
	{
		String iUser = getAuthenticatedUsername();
		return getUserApplicationInstancesBySSOUsername(iUser, iApplicationName);
	}

	///
	/// ReturnS a set of credentials of a given application instance
	///
	public virtual SSOCredential[] getUserCredentials(String iApplicationTypeName, String iApplicationInstanceName)
	{
	    String iUser = getAuthenticatedUsername();
        // The name match is case-sensitive, so only "SSO_Server_Application" exactly takes the
        // token path; the instance name is ignored there.
        if (iApplicationTypeName.Equals(SSO_SERVER))
        {
            if (mon.isTracing(SSOSERVER_BASIC))
            {
                mon.traceText("Retrieving SSOToken via String SSO_Server_Application calling getUserCredentials");
                mon.traceText("Asking for LTPAToken");
            }

            String user = iUser;
            if ((user == null) || (user.Equals("")))
            {
                // An empty or null user becomes a single space, so the owner is never empty.
                user = " ";
            }

            SSOCredential[] results = new SSOCredential[1];
            results[0] = new SSOCredential();
            results[0].setCredentialName("SSOCredential");
            results[0].setCredentialApplicationID("");
            results[0].setOwner(user);
            results[0].setCredentialApplicationType(SSO_SERVER);
            
            // When no token exists, the credential is still returned, but without a value.
            String TokenCookie = getLtpaToken();
            if (TokenCookie != null)
            {
              results[0].setCredentialValue(TokenCookie);
            }
            return results;
            
        }
        else
        {
            if (mon.isTracing(SSOSERVER_BASIC))
            {
                mon.traceText("Retrieving Credentials for any system");
            }
            // Every other application type goes to the repository, where an empty instance name
            // falls back to the user's default instance.
            return getUserCredentialsBySSOUsername(iUser, iApplicationTypeName, iApplicationInstanceName);
        }
	}

	///
	/// returns whether a user may be authorized to use a given application
	///
	public virtual bool isSSOUserAuthorized(String iApplicationName)
	{
		String iUser = getAuthenticatedUsername();
		return isSSOUserAuthorizedBySSOUsername(iUser, iApplicationName);
	}

	///
	/// sets the default instance of application for a SSO USER
	///
	public virtual int setDefaultInstanceName(String iApplicationName, String iInstanceName)
	{
		String iUser = getAuthenticatedUsername();
		return setDefaultInstanceNameBySSOUsername(iUser, iApplicationName, iInstanceName);
	}

	///
	/// sets a single application instance for a SSO USER single signon and for a given application
	///
	public virtual int setUserCredentials(String iApplicationTypeName, String iApplicationInstanceName
												, SSOCredential[] iCredentials, bool iDefault)
	{
		String iUser = getAuthenticatedUsername();
		return setUserCredentialsBySSOUsername(iUser, iApplicationTypeName
												, iApplicationInstanceName, iCredentials, iDefault);
	}

    /// <summary>
    /// Replaces the five XML special characters with entities, handling "&amp;" first so the
    /// entities it writes are not escaped again. For example a&lt;b&amp;c becomes
    /// a&amp;lt;b&amp;amp;c. Null is returned unchanged.
    /// </summary>
    private static String escapeXml(String iValue)
    {
        if (iValue == null)
        {
            return iValue;
        }
        return iValue.Replace("&", "&amp;").Replace("<", "&lt;").Replace(">", "&gt;")
                     .Replace("\"", "&quot;").Replace("'", "&apos;");
    }

    ///
    /// export the xml stream containing all the credentials of the passed in users
    ///
    public virtual String exportUserCredentials(String[] iUsers)
    {
        // Builds the export by hand as nested SSOCredentialList, User, Application,
        // ApplicationInstance and Credential elements, one repository query per user, application
        // and instance.
        StringBuilder xmlstream = new StringBuilder();
        xmlstream.Append("<?xml version=\"1.0\"?>\n<SSOCredentialList>\n");
        // Queried once for all users; it throws before any XML is returned when the repository is
        // missing.
        String[] apps = getAllRegisteredApplication();
        for (int i = 0; i < iUsers.Length; i++)
        {
            // Tracks whether this user's User element was opened, so a user with no instances in
            // any application produces no element at all.
            bool specialData = false;
            for (int j = 0; j < apps.Length; j++)
            {
                // Tracks whether the Application element was opened for this user and application,
                // so it can be closed below.
                bool special = false;
                String[] instances = getUserApplicationInstancesBySSOUsername(iUsers[i], apps[j]);
                if (instances.Length > 0)
                {
                    if (!specialData)
                    {
                        // Names and credential values are XML escaped before they are appended.
                        xmlstream.Append("<User name=\"" + escapeXml(iUsers[i]) + "\">\n");
                        specialData = true;
                    }
                    if (!special)
                    {
                        xmlstream.Append("<Application name=\"" + escapeXml(apps[j]) + "\">\n");
                        special = true;
                    }
                }
                // Queried for every application, even those where the user has no instances.
                String defaultinstance = getDefaultInstanceNameBySSOUsername(iUsers[i], apps[j]);
                for (int k = 0; k < instances.Length; k++)
                {
                    // Only the instance whose name equals the stored default gets default="true".
                    if (instances[k].Equals(defaultinstance))
                        xmlstream.Append("<ApplicationInstance name=\"" + escapeXml(instances[k]) + "\" default=\"true\">\n");
                    else
                        xmlstream.Append("<ApplicationInstance name=\"" + escapeXml(instances[k]) + "\">\n");
                    // A non-empty instance name is passed, so the repository is queried directly
                    // without falling back to the default instance.
                    SSOCredential[] credentials = getUserCredentialsBySSOUsername(iUsers[i], apps[j], instances[k]);
                    for (int l = 0; l < credentials.Length; l++)
                    {
                        // A null credential value passes through escapeXml as null, and string
                        // concatenation turns it into empty text.
                        xmlstream.Append("<Credential name=\"" + escapeXml(credentials[l].getCredentialName()) + "\">"
                                     + escapeXml(credentials[l].getCredentialValue()) + "</Credential>\n");
                    }
                    xmlstream.Append("</ApplicationInstance>\n");
                }
                if (special)
                    xmlstream.Append("</Application>\n");
            }
            if (specialData)
                xmlstream.Append("</User>\n");
        }
        xmlstream.Append("</SSOCredentialList>\n");
        return xmlstream.ToString();
    }

    ///
    /// returns a list of known application names
    ///
    public virtual String[] getAllRegisteredApplication()
    {
   	  // Local file names are merged only when a repository exists; with no repository, nothing is
   	  // returned, not even the local names.
   	  if(_repo != null)
	  {
	    // The keys of this table remove duplicates. For example local {A,B} and repository {B,C}
	    // give three names.
	    Hashtable tableApp = new Hashtable();

		// Names from credentialSet files are added first; the values stored are unused
		// placeholders.
		String[] applicationFromDesc = getInternalRegisteredApplication();
		if(applicationFromDesc != null)
		{
		  for(int i=0;i<applicationFromDesc.Length;i++)
		  {
			tableApp[applicationFromDesc[i]] = "";
		  }
		}
		// A repository that is not an SSOIServerRepository throws even when local names were
		// found.
		if(_repo is SSOIServerRepository)
		{
			try
			{
				String[] applicationFromUsers = 
								((SSOIServerRepository)_repo).getAllRegisteredApplication();
				if(applicationFromUsers != null)
				{
				  for(int i=0;i<applicationFromUsers.Length;i++)
				  {
					tableApp[applicationFromUsers[i]] = "";
				  }
				}
				
				String[] results= new String[tableApp.Count];
				int index = 0;
				// The order follows Hashtable enumeration, not the order of either source.
				foreach (String app in tableApp.Keys)
				{
				    results[index++] = app;
				}
				return results;
			}
			catch (DirectoryAccessException e)
			{
                if (mon.isTracing(SSOSERVER_BASIC))
                {
                    mon.traceText(e.Message);
                }
				throw new CATServiceException(SERVICE_ERROR, e.Message);
			}
		}
		else {
			throw new CATServiceException(SERVICE_ERROR, "The SSO repository doesn't implements the functianality");
		}
	  }
	  else{
			throw new CATServiceException(SERVICE_ERROR, "The SSO repository is not implemented");
		}

    }


	///
	/// returns a list of all the SSO_USERs
	///
	public virtual String[] getAllSSOUsers()
	{
	  if(_repo != null)
	  {
	    if(_repo is SSOIServerRepository)
        {
            try
            {
                // The repository's array is returned as is, with no merging or filtering.
                return ((SSOIServerRepository)_repo).getAllSSOUsers();
            }
            catch (DirectoryAccessException e)
            {
                if (mon.isTracing(SSOSERVER_BASIC))
                {
                    mon.traceText(e.Message);
                }
                throw new CATServiceException(SERVICE_ERROR, e.Message);
            }
        }
        else
        {
            throw new CATServiceException(SERVICE_ERROR, "The SSO repository doesn't implements the functianality");
        }
      }
      else {
	  	throw new CATServiceException(SERVICE_ERROR, "The SSO repository is not implemented");
      }

	}

	///
	/// returns the default instance of the application for the username
	///
	public virtual String getDefaultInstanceNameBySSOUsername(String iUser, String iApplicationName)
	{
	  if(_repo != null)
	  {
	    if(_repo is SSOIServerRepository)
        {
            try
            {
                // The default instance name comes straight from the repository.
                return ((SSOIServerRepository)_repo).getDefaultInstanceName(iUser, iApplicationName);
            }
            catch (DirectoryAccessException e)
            {
                if (mon.isTracing(SSOSERVER_BASIC))
                {
                    mon.traceText(e.Message);
                }
                throw new CATServiceException(SERVICE_ERROR, e.Message);
            }
        }
        else
        {
            throw new CATServiceException(SERVICE_ERROR, "The SSO repository doesn't implements the functianality");
        }
      }
      else {
	  	throw new CATServiceException(SERVICE_ERROR, "The SSO repository is not implemented");
      }

	}

	///
	/// returns the list of applicationInstance names of the username
	///
	public virtual String[] getUserApplicationInstancesBySSOUsername(String iUser, String iApplicationName)
	{
	  if(_repo != null)
	  {
	    if(_repo is SSOIServerRepository)
        {
            try
            {
                // The list of instances comes straight from the repository.
                return ((SSOIServerRepository)_repo).getUserApplicationInstances(iUser, iApplicationName);
            }
            catch (DirectoryAccessException e)
            {
                if (mon.isTracing(SSOSERVER_BASIC))
                {
                    mon.traceText(e.Message);
                }
                throw new CATServiceException(SERVICE_ERROR, e.Message);
            }
        }
        else
        {
            throw new CATServiceException(SERVICE_ERROR, "The SSO repository doesn't implements the functianality");
        }
      }
      else {
	  	throw new CATServiceException(SERVICE_ERROR, "The SSO repository is not implemented");
      }

	}

	///
	/// returns the credentials of the username for an application instance
	///
	public virtual SSOCredential[] getUserCredentialsBySSOUsername(String iUser, String iApplication, String iInstanceName)
	{
	  if(_repo != null)
	  {
	    if(_repo is SSOIServerRepository)
        {
            try
            {
                // A null or empty instance name is replaced by the user's default instance before
                // the lookup.
                if (iInstanceName == null || iInstanceName.Equals(""))
                    iInstanceName = getDefaultInstanceNameBySSOUsername(iUser, iApplication);
                return ((SSOIServerRepository)_repo).getUserCredentials(iUser, iApplication, iInstanceName);
            }
            catch (DirectoryAccessException e)
            {
                if (mon.isTracing(SSOSERVER_BASIC))
                {
                    mon.traceText(e.Message);
                }
                throw new CATServiceException(SERVICE_ERROR, e.Message);
            }
        }
        else
        {
            throw new CATServiceException(SERVICE_ERROR, "The SSO repository doesn't implements the functianality");
        }
      }
      else {
	  	throw new CATServiceException(SERVICE_ERROR, "The SSO repository is not implemented");
      }
	}

	///
	/// Sets the default application instance
	///
	public virtual int setDefaultInstanceNameBySSOUsername(String iUser, String iApplicationName, String iInstanceName)
	{
	  // Sets the default instance and saves at once; returns 0 on success, and every failure
	  // surfaces as an exception instead of a code.
	  if(_repo != null)
	  {
	    if(_repo is SSOIServerRepository)
        {
            try
            {
                ((SSOIServerRepository)_repo).setDefaultInstanceName(iUser, iApplicationName, iInstanceName);
                ((SSOIServerRepository)_repo).save();
                return 0;
            }
            catch (DirectoryAccessException e)
            {
                if (mon.isTracing(SSOSERVER_BASIC))
                {
                    mon.traceText(e.Message);
                }
                throw new CATServiceException(SERVICE_ERROR, e.Message);
            }
        }
        else
        {
            throw new CATServiceException(SERVICE_ERROR, "The SSO repository doesn't implements the functianality");
        }
      }
      else {
	  	throw new CATServiceException(SERVICE_ERROR, "The SSO repository is not implemented");
      }

	}

    ///
    /// Adds a single application instance
    ///
    public virtual int setUserCredentialsBySSOUsername(String iUser, String iApplication, String iInstanceName, SSOCredential[] iValues, bool iDefault)
    {
        if (_repo != null)
        {
            if (_repo is SSOIServerRepository)
            {
                try
                {
                   ((SSOIServerRepository)_repo).setUserCredentials(iUser, iApplication, iInstanceName, iValues);
                   ((SSOIServerRepository)_repo).save();
                    // If setting the default fails, the credentials already saved stay in the
                    // repository.
                    if (iDefault)
                    {
                        return setDefaultInstanceNameBySSOUsername(iUser, iApplication, iInstanceName);
                    }
                    return 0;
                }
                catch (DirectoryAccessException e)
                {
                    if (mon.isTracing(SSOSERVER_BASIC))
                    {
                        mon.traceText(e.Message);
                    }
                    throw new CATServiceException(SERVICE_ERROR, e.Message);
                }
            }
            else
            {
                throw new CATServiceException(SERVICE_ERROR, "The SSO repository doesn't implements the functianality");
            }
        }
        else {
            throw new CATServiceException(SERVICE_ERROR, "The SSO repository is not implemented");
        }

    }

    ///
    /// Remove an application instance
    ///
    public virtual int unsetUserCredentials(String iUser, String iApplicationName, String iInstanceName)
    {
        // Removes the instance's credentials and saves, returning 0; unlike the other write
        // methods it takes the user explicitly, so there is no version that uses the authenticated
        // user.
        if (_repo != null)
        {
            if (_repo is SSOIServerRepository)
            {
                try
                {
                    ((SSOIServerRepository)_repo).unsetUserCredentials(iUser, iApplicationName, iInstanceName);
                    ((SSOIServerRepository)_repo).save();
                    return 0;
                }
                catch (DirectoryAccessException e)
                {
                    if (mon.isTracing(SSOSERVER_BASIC))
                    {
                        mon.traceText(e.Message);
                    }
                    throw new CATServiceException(SERVICE_ERROR, e.Message);
                }
            }
            else
            {
                throw new CATServiceException(SERVICE_ERROR, "The SSO repository doesn't implements the functianality");
            }
        }
        else {
            throw new CATServiceException(SERVICE_ERROR, "The SSO repository is not implemented");
        }

    }

    ///
    /// returns the current LTPA Token stored in the same way
    /// as the getUserCredentials
    ///
    public virtual SSOCredential getSSOToken()
    {
        // Builds the same token credential as getUserCredentials for SSO_Server_Application, but
        // with application type "SSOCredential" and a null result when no token exists.
        String iUser = getAuthenticatedUsername();

        if (mon.isTracing(SSOSERVER_BASIC))
        {
            mon.traceText("Asking for LTPAToken");
        }

        String user = iUser;
        if ((user == null) || (user.Equals("")))
        {
            // An empty or null user is replaced by a single space, as in getUserCredentials.
            user = " ";
        }

        SSOCredential result = new SSOCredential();
        result.setCredentialName("SSOCredential");
        result.setCredentialApplicationID("");
        result.setOwner(user);
        result.setCredentialApplicationType("SSOCredential");
        
        String TokenCookie = getLtpaToken();
        if (TokenCookie != null)
        {
          result.setCredentialValue(TokenCookie);
          return result;
        }
        else
        {
          // With neither an LtpaToken cookie nor an SSOToken property, callers get null rather
          // than an empty credential.
          return null;
        }
    }
  }
}
