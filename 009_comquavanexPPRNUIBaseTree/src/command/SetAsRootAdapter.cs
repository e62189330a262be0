/*
 * Offers the Set as root action for exactly one selected object of type directory, in any letter
 * case, but only inside the widget named BaseTreeWD.
 */
using com.quavanex.PPRNBregistry.action.interfaces;
using com.quavanex.PPRNBregistry.action.defaultkit;
using com.quavanex.PPRNBbase.uid;
using com.quavanex.PPRNBregistry.dialog.interfaces;

namespace com.quavanex.PPRNUIBaseTree.command
{
public class SetAsRootAdapter : ActionAdapterContextIF
{
	 public virtual ActionRepSet getActionsOn (PPRActionContext iContext,PortalUID[] iUri)
	 {
			ActionRepSet    ret = null;
			// A context with no container, or a container whose widget has another name, gets
			// null; a null context skips the widget check entirely.
			if (iContext != null )
		    	{ 
				PPRWidgetDialogContextIF ctxwd = iContext.getContainerContext();
			
				if (ctxwd != null)
				{
					if (!ctxwd.getWidgetName().Equals("BaseTreeWD", System.StringComparison.OrdinalIgnoreCase))
						return ret;
				}
				else
					return ret;
			}
			if (iUri != null )
			{
	      	 if ( iUri.Length == 1 )
		         {
						java.lang.System.err.println("AddRootAdapter type="+iUri[0].getType());
						if (iUri[0].getType().Equals("directory", System.StringComparison.OrdinalIgnoreCase))
	                      	{
			    				ret = new ActionRepSet();
								// SetAsRoot matches the ID that SetAsRootController handles.
								ret.addActionRep(new ActionRep("SetAsRoot",	"Set as root","","$/I_PNRSetAsRoot.gif",true));
							}
					}
			}

		return ret;

	 }
}
}
