// Stand-in for the dialog toolkit's CATNotification: an event a widget sends to the callbacks set on it.
namespace com.quavanex.catjdialog
{
    public class CATNotification
    {
    }
}
