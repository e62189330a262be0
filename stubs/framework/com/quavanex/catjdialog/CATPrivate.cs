// Stand-in for the dialog toolkit's CATPrivate: the toolkit's own notifications (a widget's content to refresh).
namespace com.quavanex.catjdialog
{
    public class CATPrivate
    {
        public static readonly CATNotification _refreshContent = new CATNotification();
    }
}
