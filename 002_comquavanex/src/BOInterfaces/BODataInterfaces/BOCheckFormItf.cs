namespace com.quavanex.BOInterfaces.BODataInterfaces
{
    // Description: checks of a form when the user leaves it
    public interface BOCheckFormItf
    {
        bool onNext();

        bool onCancel();

        bool onPrevious();
    }
}
