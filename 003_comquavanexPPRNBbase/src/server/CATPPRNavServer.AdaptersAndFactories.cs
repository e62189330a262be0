using System;
using java.util;
using com.quavanex.catjsystem;
using com.quavanex.PPRNBbase.interfaces;

namespace com.quavanex.PPRNBbase.server
{
	public partial class CATPPRNavServer
	{
		/// <summary>
		/// The adapters configured for the session: every adapter whose descriptor the install tree
		/// holds, but those the adapter settings disabled (PPRSettingAdapterGroup: &lt;adapter&gt;=false).
		/// Never null.
		/// </summary>
		private Vector getConfiguredAdapterList(CATSession iSession)
		{
			Vector configured = new Vector();
			CATSetting group = iSession == null ? null : new CATSetting(iSession.getEnv(), true);
			if (_orderedAdapters != null)
				for (int i = 0; i < _orderedAdapters.Length; i++)
					if (group == null || !"false".Equals(group.getString("PPRSettingAdapterGroup", _orderedAdapters[i], "true")))
						configured.addElement(_orderedAdapters[i]);
			return configured;
		}

		private partial class PPRAdapterAccessDefinition
		{
			/// <summary>
			/// The factory named by the widget's Factory attribute (a class implementing
			/// PPRFactoryCommandIF), or null when there is none or it cannot be made.
			/// </summary>
			private PPRFactoryCommandIF getFactoryCommand(CATXMLNode widgetNode)
			{
				string className = widgetNode.getAttr("Factory", null);
				if (className == null)
					return null;
				try
				{
					return java.lang.Class.forName(className).newInstance() as PPRFactoryCommandIF;
				}
				catch (java.lang.Exception e)
				{
					_trace.traceException("CATPPRNavServer: factory " + className, e);
					return null;
				}
			}
		}
	}
}
