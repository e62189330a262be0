// Stand-in for the dialog toolkit's CATNotification: the event a callback is called for.
namespace com.quavanex.catjdialog
{
    public class CATNotification
    {
    }
}
