/*
 * Carries a notification type and a root UID under the notification name BaseTreeNotification;
 * ADD_NEW_ROOT is the type SetAsRootController sends, and the setters can change both values after
 * construction.
 */
using com.quavanex.PPRNBbase.uid;

using com.quavanex.catjdialog;

namespace com.quavanex.PPRNUIBaseTree.notification
{
public class BaseTreeNotification : CATHookupNotification
{
	/// <summary>
	/// Leaves the type at 0 and the root null until the setters run.
	/// </summary>
	public BaseTreeNotification()
		: base ( "BaseTreeNotification" )
	{
	}

    public const int ADD_NEW_ROOT = 1;

	private int    		_type;
    private PortalUID	_rootURI;
	
    public BaseTreeNotification(object iDialog, string[] iParams)
		: base ( "BaseTreeNotification" )
	{
		// iParams needs at least two elements, and element 0 must be a decimal integer: "1" gives
		// ADD_NEW_ROOT, while anything non-numeric makes Integer.parseInt throw
		// NumberFormatException.
		_type	= java.lang.Integer.parseInt(iParams[0]);
		_rootURI = PortalUID.getPortalUID(iParams[1]);
	}

    public virtual void setNotificationType(int iType)
    {
		_type = iType;
    }

	public virtual int getNotificationType()
	{
		return _type;
	}

    public virtual void setRootURI(PortalUID iRootURI)
    {
		_rootURI = iRootURI;
    }

	public virtual PortalUID getRootURI()
	{
		return _rootURI;
	}
}
}
