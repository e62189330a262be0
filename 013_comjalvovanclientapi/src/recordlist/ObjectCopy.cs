/*
 * Makes a shallow copy of an ObjectCopy after the runtime's clone check; other types fail the
 * cast.
 */
namespace com.jalvovan.client.api.recordlist;

public class ObjectCopy
{
	public static object cloneObject(object o)
	{
		com.ms.vjsharp.lang.ObjectImpl.clone( (ObjectCopy)o );
		return ((ObjectCopy)o).MemberwiseClone();
	}
}
