namespace com.quavanex.BOInterfaces.filter
{
    // Description: a condition over business object values (the engine's expressions implement it)
    public interface BOFilter
    {
    }
}
