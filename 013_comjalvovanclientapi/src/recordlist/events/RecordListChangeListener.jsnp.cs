/*
 * Receives a RecordListChangeEvent before and after records are added to or removed from a record
 * list.
 */
namespace com.jalvovan.client.api.recordlist.events 
{
	using java.util;
	
	[com.ms.vjsharp.cor.JavaInterface]
	[com.ms.vjsharp.cor.JavaInterfaces("1;java/util/EventListener;")]
	public interface RecordListChangeListener : java.util.EventListener
	{
		void beforeAdd(RecordListChangeEvent e);
		void afterAdd(RecordListChangeEvent e);
		void beforeRemove(RecordListChangeEvent e);
		void afterRemove(RecordListChangeEvent e);
	}
}
