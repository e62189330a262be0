namespace com.quavanex.BOInterfaces.BODataInterfaces.context
{
    // Description: a user's context, which gives execution contexts
    public interface BOUserContext
    {
        BOUserExeContext getExecutionContext(java.util.Hashtable exeprops);
    }
}
