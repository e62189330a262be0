using com.quavanex.catjdialog;
using com.quavanex.PPRNBbase.uid;

namespace com.quavanex.PPRNBJdialog
{
	/// <summary>
	/// Window listing the actions on one object.
	/// </summary>
	public class ActionListControler : CATUserDialog
	{
		private PortalUID _object;

		public ActionListControler(CATDialog iParent, string iName) : base(iParent, iName, "ActionList") { }

		/// <summary>Sets the object whose actions are listed.</summary>
		public virtual void setObject(PortalUID iObject) { _object = iObject; }

		public virtual PortalUID getObject() { return _object; }
	}
}
