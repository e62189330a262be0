/*
 * Receives a ColumnsChangeEvent before and after column additions and removals.
 */
namespace com.jalvovan.client.api.recordlist.events 
{
	using java.util;
	
	[com.ms.vjsharp.cor.JavaInterface]
	[com.ms.vjsharp.cor.JavaInterfaces("1;java/util/EventListener;")]
	public interface ColumnsChangeListener : java.util.EventListener
	{
		void beforeAdd(ColumnsChangeEvent e);
		void afterAdd(ColumnsChangeEvent e);
		void beforeRemove(ColumnsChangeEvent e);
		void afterRemove(ColumnsChangeEvent e);
	}
}
