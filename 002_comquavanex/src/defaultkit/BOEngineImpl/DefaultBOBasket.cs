using com.quavanex.BOInterfaces.BODataInterfaces;

namespace com.quavanex.defaultkit.BOEngineImpl
{
	/// <summary>
	/// The basket of an execution context: the elements put in it, in order.
	/// </summary>
	public class DefaultBOBasket : BOBasket
	{
		private java.util.Vector elements;

		public DefaultBOBasket()
		{
			elements = new java.util.Vector();
		}

		public virtual void putElement(BOBasketElement element)
		{
			elements.addElement(element);
		}
	}
}
