/*
 * Hookup notification carrying document IDs as plain strings, which stay null until
 * setDocumentsID; the base gets null.
 */
using System;

namespace com.quavanex.PPRNBbase.notification
{
	public class PPR3DVSendDocsNotification: com.quavanex.catjdialog.CATHookupNotification
	{
		private string[] _docsIn3DViewer;

		public PPR3DVSendDocsNotification(): base(null) => this._docsIn3DViewer = null;
		
		/// <summary>
		/// The array is kept by reference, not copied, so the caller's later edits remain visible.
		/// </summary>
		public virtual void setDocumentsID(string[] docs) => this._docsIn3DViewer = docs;
		
		public virtual String[] getDocumentsID() => this._docsIn3DViewer;

		[com.ms.vjsharp.cor.JavaFlags(4227077), com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
