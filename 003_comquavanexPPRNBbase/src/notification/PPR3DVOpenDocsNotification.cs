/*
 * Both constructors give the base the fixed name "PPR3DVOpenDocsNotification". The command can
 * only be set through the two-argument constructor, while the documents also have a setter.
 */
using System;

namespace com.quavanex.PPRNBbase.notification
{
	/// <summary>
	/// Carries documents with a command string, OPEN_DOC or ADD_DOC.
	/// </summary>
	public class PPR3DVOpenDocsNotification: com.quavanex.catjdialog.CATHookupNotification
	{
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public com.quavanex.PPRNBbase.uid.PortalUID[] _docsIn3DViewer;
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public string _cmd;
		
		/// <summary>
		/// These are mutable statics, not constants, and the constructor stores any command string
		/// without checking it against them.
		/// </summary>
		public static string OPEN_DOC = "OPEN_DOC";
		
		public static string ADD_DOC = "ADD_DOC";

		/// <summary>
		/// Leaves both documents and command null; with no command setter, getCommandID stays null
		/// for such an instance.
		/// </summary>
		public PPR3DVOpenDocsNotification(): base("PPR3DVOpenDocsNotification")
		{
			this._docsIn3DViewer = null;
			this._cmd = null;
		}

		public PPR3DVOpenDocsNotification(com.quavanex.PPRNBbase.uid.PortalUID[] iDocs, string iCommand)
				: base("PPR3DVOpenDocsNotification")
		{
			this._docsIn3DViewer = null;
			this._cmd = null;
			this._docsIn3DViewer = iDocs;
			this._cmd = iCommand;
		}
		
		public virtual void setDocumentsID(com.quavanex.PPRNBbase.uid.PortalUID[] iDocs) => this._docsIn3DViewer = iDocs;
		
		public virtual com.quavanex.PPRNBbase.uid.PortalUID[] getDocumentsID() => this._docsIn3DViewer;
		
		public virtual string getCommandID() => this._cmd;

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), com.ms.vjsharp.cor.JavaFlags(4227077)]
		public override Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
