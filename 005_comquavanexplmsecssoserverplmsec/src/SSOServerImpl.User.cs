using System;

using com.quavanex.catjsystem;
using com.quavanex.plmsecssobase;
using com.quavanex.catjwsinfra;

namespace com.quavanex.plmsecssoserver.plmsecssosrvimpl
{
  public partial class SSOServerImpl
  {
	///
	/// returns the SSO user of the caller: the one the <SSOUser> request named, else the session's user
	///
	private String getAuthenticatedUsername()
	{
		if ((_currentUser != null) && !_currentUser.Equals(""))
		{
			return _currentUser;
		}
		return CATSession.getCurrentSession().getUser();
	}

	///
	/// returns whether a user has values for a given application
	///
	public virtual bool isSSOUserAuthorizedBySSOUsername(String iUser, String iApplicationName)
	{
		String[] instances = getUserApplicationInstancesBySSOUsername(iUser, iApplicationName);
		return (instances != null) && (instances.Length > 0);
	}
  }
}
