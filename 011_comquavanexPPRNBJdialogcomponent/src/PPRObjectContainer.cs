/*
 * Dialog container that holds an array of PortalUID objects and sends a refresh-content
 * notification whenever the array is replaced; it also builds extension class names inside a
 * per-extension subpackage.
 */
using com.quavanex.catjdialog;
using com.quavanex.PPRNBbase.uid;
using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using java.lang;

namespace com.quavanex.PPRNBJdialog.component;

public class PPRObjectContainer : CATDialog
{
	[JavaFlags(4)]
	public PortalUID[] _objects = null;

	public PPRObjectContainer(CATDialog iParent, string iName)
		: base(iParent, iName)
	{
	}

	public virtual void setObjectList(PortalUID[] iObjects)
	{
		// The array is stored before the notification is sent, so listeners that call
		// getObjectList see the new list; null is accepted unchecked.
		_objects = iObjects;
		((CATCallbackSource)(object)this).sendNotification(CATPrivate._refreshContent);
	}

	public virtual PortalUID[] getObjectList()
	{
		return _objects;
	}

	[JavaFlags(4)]
	public override string getExtensionClass(string iClass, string iExtension)
	{
		// Keeps the text after the last '.' (46), so "a.b.Foo" with "Ext" gives "Foo_Ext"; with no
		// dot, lastIndexOf gives -1 and the whole name is kept.
		string text = new StringBuffer().append(StringImpl.substring(iClass, StringImpl.lastIndexOf(iClass, 46) + 1)).append("_").append(iExtension)
			.ToString();
		// The extension class lives in a subpackage named after iExtension, e.g.
		// com.quavanex.PPRNBJdialog.component.Ext.Foo_Ext.
		return new StringBuffer().append("com.quavanex.PPRNBJdialog.component.").append(iExtension).append(".")
			.append(text)
			.ToString();
	}

	[JavaFlags(4227077)]
	[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
	public override object MemberwiseClone()
	{
		// The result of this call is discarded; the copy returned comes from base.MemberwiseClone.
		ObjectImpl.clone(this);
		return base.MemberwiseClone();
	}
}
