/*
 * Receives a RecordListValueChangeEvent before and after a value in a record list changes.
 */
namespace com.jalvovan.client.api.recordlist.events 
{
	using java.util;
	
	[com.ms.vjsharp.cor.JavaInterface]
	[com.ms.vjsharp.cor.JavaInterfaces("1;java/util/EventListener;")]
	public interface RecordListValueChangeListener : java.util.EventListener
	{
		void beforeChange(RecordListValueChangeEvent e);
		void afterChange(RecordListValueChangeEvent e);
	}
}
