// Stand-in for the dialog toolkit's CATCallbackSource: what sends notifications to the callbacks set on it.
namespace com.quavanex.catjdialog
{
    public interface CATCallbackSource
    {
        void addCallback(CATNotification iNotification, object iTarget, string iMethod, object iData);
        void sendNotification(CATNotification iNotification);
    }
}
