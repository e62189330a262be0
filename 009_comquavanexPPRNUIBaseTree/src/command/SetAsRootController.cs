/*
 * Turns the SetAsRoot action into a controller that raises a BaseTreeNotification. It passes a
 * string array that the notification's constructor parses back: the notification type and a root
 * UID derived from the first selected object. Other action IDs, or an empty or null selection, get
 * null.
 */
using com.quavanex.PPRNBregistry.action.interfaces;
using com.quavanex.PPRNBregistry.action.defaultkit;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNUIBaseTree.notification;
using java.util;

namespace com.quavanex.PPRNUIBaseTree.command
{
public class SetAsRootController : ActionControllerContextIF
{
	 public virtual ActionCtrlIF getActionController(PPRActionContext iContext,string iActionID,PortalUID[] iUri)
	 {
					java.lang.System.err.println("iContext="+iContext+" portal="+iContext.getPortalID());
	     			ActionCtrl ret = null;

					if( iActionID.Equals("SetAsRoot") && (iUri != null) && (iUri.Length > 0 )){
			
		                     // Order matters: BaseTreeNotification reads element 0 as an int and
		                     // element 1 as a UID string; ADD_NEW_ROOT becomes "1".
		                     string[]		@params		= new string[ 2 ];
                             @params[ 0 ] = "" + BaseTreeNotification.ADD_NEW_ROOT;
                             // 27/07/2004
                             // On force DEFAULTTREE pour que l'action soit reflète sur l'état deffault.
                             // Pour le moment on ne peut pas le changer pendant la session 
                             PortalUID rootId = PortalUID.getPortalUID(iUri[0].getAdapter(),iUri[0].getEnvironment(),iUri[0].getID(),"DEFAULTTREEROOT");
                             Hashtable parameters = iUri[0].extractParameters();
                             string nickName = null;
                             if (parameters != null)
                                nickName = (string)parameters.get("Nickname");
                              // Copying the Nickname keeps the label; without one, a TreeWSNode
                              // built from this UID is labelled No Nickname.
                              if (nickName != null)
						         	rootId.addParameter("Nickname",nickName); 
                             @params[ 1 ] = rootId.ToString();
            		     
           			     // The notification class is named by a full string, so moving or renaming
           			     // BaseTreeNotification means changing it here too.
           			     ret = new ActionCtrl("com.quavanex.PPRNUIBaseTree.notification.BaseTreeNotification",
												  3,
			                                      1, 
												  "JDialog", 
                               					  @params);
					}

		return ret;
	 }
}
}
