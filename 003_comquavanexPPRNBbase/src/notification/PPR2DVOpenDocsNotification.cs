/*
 * Hookup notification that carries an array of document PortalUIDs. Both constructors give it the
 * fixed name "PPR2DVOpenDocsNotification", and the parameterless one leaves the array null until
 * setDocumentsID is called.
 */
using System;

namespace com.quavanex.PPRNBbase.notification
{
	public class PPR2DVOpenDocsNotification: com.quavanex.catjdialog.CATHookupNotification
	{
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public com.quavanex.PPRNBbase.uid.PortalUID[] _docsIn3DViewer;

		public PPR2DVOpenDocsNotification(): base("PPR2DVOpenDocsNotification")
		{
			this._docsIn3DViewer = null;
		}
		
		public PPR2DVOpenDocsNotification(com.quavanex.PPRNBbase.uid.PortalUID[] iDocs)
				: base("PPR2DVOpenDocsNotification")
		{
			this._docsIn3DViewer = null;
			this._docsIn3DViewer = iDocs;
		}
		
		/// <summary>
		/// The array is stored by reference, so later changes to the caller's array show through
		/// getDocumentsID.
		/// </summary>
		public virtual void setDocumentsID(com.quavanex.PPRNBbase.uid.PortalUID[] iDocs) => this._docsIn3DViewer = iDocs;
		
		public virtual com.quavanex.PPRNBbase.uid.PortalUID[] getDocumentsID() => this._docsIn3DViewer;

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;"), com.ms.vjsharp.cor.JavaFlags(4227077)]
		public override Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
