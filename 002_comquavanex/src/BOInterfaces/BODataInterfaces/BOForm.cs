namespace com.quavanex.BOInterfaces.BODataInterfaces
{
    // Description: a business object shown to the user; a process stops on it until the user answers
    public interface BOForm : BOObject
    {
    }
}
