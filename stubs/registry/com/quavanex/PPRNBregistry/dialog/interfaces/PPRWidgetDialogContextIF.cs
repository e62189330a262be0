// Stand-in for the registry's PPRWidgetDialogContextIF: the widget an action is asked from.
namespace com.quavanex.PPRNBregistry.dialog.interfaces
{
    public interface PPRWidgetDialogContextIF
    {
        string getWidgetName();
    }
}
