namespace com.quavanex.PPRNBbase.interfaces
{
/**
 * Filter kept by a root context (PPRRootContextIF.addFilter).
 */
public interface PPRContextFilterIF
{
}
}
