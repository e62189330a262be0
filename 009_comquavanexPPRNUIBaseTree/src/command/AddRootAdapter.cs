/*
 * Offers the Add New Root action when exactly one object is selected and its type is roottree in
 * any letter case; any other selection, including an empty or null one, gets null rather than an
 * empty set.
 */
using com.quavanex.PPRNBregistry.action.interfaces;
using com.quavanex.PPRNBregistry.action.defaultkit;
using com.quavanex.PPRNBbase.uid;

namespace com.quavanex.PPRNUIBaseTree.command
{
public class AddRootAdapter : ActionAdapterContextIF
{
	 public virtual ActionRepSet getActionsOn(PPRActionContext iContext,PortalUID[] iUri)
	 {
			ActionRepSet    ret = null;

		if (iUri != null)
			{
			if ( iUri.Length == 1 )
			{
				java.lang.System.err.println("AddRootAdapter type="+iUri[0].getType());
				if (iUri[0].getType().Equals("roottree", System.StringComparison.OrdinalIgnoreCase))
				{
						ret = new ActionRepSet();
						// The ID AddNewRoot must match the one AddRootController checks.
						ret.addActionRep(new ActionRep("AddNewRoot","Add New Root","","$/I_CMD_PNRCreateWSFav.gif",true));
				}
		}
		}

		return ret;

	 }
}
}
