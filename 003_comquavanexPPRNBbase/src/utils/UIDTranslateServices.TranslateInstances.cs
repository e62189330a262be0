using System;
using com.quavanex.PPRNBbase.interfaces;

namespace com.quavanex.PPRNBbase.utils
{
	public partial class UIDTranslateServices
	{
		/// <summary>
		/// One instance per class name, made on first use.
		/// </summary>
		private static java.util.Hashtable translateInstances = new java.util.Hashtable();

		/// <summary>
		/// The translate service of that class, or null for "" or a class that cannot be made as an
		/// ITranslateService.
		/// </summary>
		private static ITranslateService getTranslateInstance(String className)
		{
			if (className.Length == 0)
				return null;
			ITranslateService service = (ITranslateService) translateInstances.get(className);
			if (service == null)
			{
				try
				{
					service = java.lang.Class.forName(className).newInstance() as ITranslateService;
				}
				catch (java.lang.Exception e)
				{
					_trace.traceException("getTranslateInstance " + className, e);
				}
				if (service != null)
					translateInstances.put(className, service);
			}
			return service;
		}
	}
}
