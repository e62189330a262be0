namespace com.quavanex.PPRNBbase.interfaces
{
/**
 *
 * Interface implemented by a plugin. It will allow PPRAdapter or Xerox to access more information.<BR> 
 *
 */

public interface PPRRootContextIF
{
	/// <summary>
	/// Filters added here are kept by the context. getFilters returns the current set, which
	/// removeFilter shrinks.
	/// </summary>
	PPRTreeNodeIF getContextRoot();	
	void addFilter(PPRContextFilterIF filter);
	void removeFilter(PPRContextFilterIF filter);
	PPRContextFilterIF[] getFilters();
}
}
