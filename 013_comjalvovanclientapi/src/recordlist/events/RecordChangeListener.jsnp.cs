/*
 * Receives a RecordChangeEvent both before and after a change to a record.
 */
namespace com.jalvovan.client.api.recordlist.events 
{
	using java.util;
	
	[com.ms.vjsharp.cor.JavaInterface]
	[com.ms.vjsharp.cor.JavaInterfaces("1;java/util/EventListener;")]
	public interface RecordChangeListener : java.util.EventListener
	{
		void afterChange(RecordChangeEvent e);
		void beforeChange(RecordChangeEvent e);
	}
}
