/*
 * Maps the AddNewRoot action ID offered by AddRootAdapter to a controller naming the
 * BaseTreeAddNewRootCmd command, run in a JDialog with no parameters; any other ID gets null.
 */
using com.quavanex.PPRNBregistry.action.interfaces;
using com.quavanex.PPRNBregistry.action.defaultkit;
using com.quavanex.PPRNBbase.uid;

namespace com.quavanex.PPRNUIBaseTree.command
{
public class AddRootController : ActionControllerContextIF
{
	 public virtual ActionCtrlIF getActionController(PPRActionContext iContext,string iActionID,PortalUID[] iUri)
	 {
					// iContext is read here before anything else, so it must not be null.
					java.lang.System.err.println("iContext="+iContext+" portal="+iContext.getPortalID());
	                     ActionCtrl ret = null;
	                     // The ID comparison is case-sensitive, so "addnewroot" gets no
	                     // controller.
	                     if( iActionID.Equals("AddNewRoot")) ret = new ActionCtrl("BaseTreeAddNewRootCmd",
						   						                              2,
                                 					                          1,
                                 					                          "JDialog",
                                 					                          null);


		return ret;
	 }
}
}
