namespace com.quavanex.BOInterfaces.BODataInterfaces
{
    // Description: definition of an attribute of a business object
    public interface BOAttributeDefinition
    {
        object getDataType();
    }
}
