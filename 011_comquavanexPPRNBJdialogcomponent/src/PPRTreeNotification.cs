using com.quavanex.catjdialog;
using com.quavanex.PPRNBbase.uid;

namespace com.quavanex.PPRNBJdialog
{
	/// <summary>
	/// Hookup notification sent to the trees: action 1 reloads the children of the nodes, 2 redraws them.
	/// </summary>
	public class PPRTreeNotification : CATHookupNotification
	{
		private readonly PortalUID[] _nodeIds;
		private readonly int _action;

		public PPRTreeNotification() : base("PPRTreeNotification") { }

		public PPRTreeNotification(PortalUID iNode, int iAction) : base("PPRTreeNotification")
		{
			_nodeIds = new PortalUID[] { iNode };
			_action = iAction;
		}

		public virtual int getAction() { return _action; }

		public virtual PortalUID[] getNodeIds() { return _nodeIds; }
	}
}
