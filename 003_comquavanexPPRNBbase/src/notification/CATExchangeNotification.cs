/*
 * Base for notifications that carry a request or a response between a named sender and a named
 * receiver. Each one also holds a lookup value and type, plus context and current PortalUIDs. The
 * request and response codes are fixed strings set per instance in the constructor. Every other
 * field is a plain slot filled by its setter, with no checks.
 */
using System;
using com.quavanex.PPRNBbase.uid;

namespace com.quavanex.PPRNBbase.notification
{
	public abstract class CATExchangeNotification: com.quavanex.catjdialog.CATHookupNotification
	{
		/// <summary>
		/// These codes are readonly instance fields, not statics, so they can only be read from a
		/// notification object; every instance gets the same text.
		/// </summary>
		public readonly string REQ_CHECK_FOR_EXISTING_SEARCH;
		
		public readonly string RESP_SEARCH_EXISTS;
		
		public readonly string RESP_SEARCH_DOES_NOT_EXISTS;
		
		public readonly string REQ_DELETE_BOOKMARK;
		
		public readonly string RESP_SUCCESS;
		
		public readonly string RESP_ERROR;

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public string _receiver;

		[com.ms.vjsharp.cor.JavaFlags(4)]
		public string _sender;
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public string _req;
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public string _resp;
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public string _value;
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public string _type;
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public com.quavanex.PPRNBbase.uid.PortalUID _contextPUID;
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public com.quavanex.PPRNBbase.uid.PortalUID _currentPUID;

		/// <summary>
		/// iVal goes to the hookup notification base as an object. Sender, receiver, request,
		/// response, both lookup fields and both PortalUIDs start null.
		/// </summary>
		public CATExchangeNotification(string iVal): base((Object) iVal)
		{
			this.REQ_CHECK_FOR_EXISTING_SEARCH = "Check For Existing bookmark";
			this.RESP_SEARCH_EXISTS = "Search Exists";
			this.RESP_SEARCH_DOES_NOT_EXISTS = "Search Does Not Exists";
			this.REQ_DELETE_BOOKMARK = "Delete Bookmark";
			this.RESP_SUCCESS = "Success";
			this.RESP_ERROR = "Error";
		}

		public virtual void setSender(string iVal) => this._sender = iVal;

		public virtual String getSender() => this._sender;
		
		public virtual void setReceiver(string iVal) => this._receiver = iVal;

		public virtual String getReceiver() => this._receiver;

		public virtual void setRequest(string iVal) => this._req = iVal;
		
		public virtual String getRequest() => this._req;

		/// <summary>
		/// The lookup value is stored in _value and the lookup type in _type, so the accessor names
		/// differ from the field names.
		/// </summary>
		public virtual void setLookupValue(string iVal) => this._value = iVal;
		
		public virtual String getLookupValue() => this._value;
		
		public virtual void setResponse(string iVal) => this._resp = iVal;

		public virtual String getResponse() => this._resp;
		
		/// <summary>
		/// The context and current PortalUIDs are kept apart and set independently; the
		/// notification never fills either one itself.
		/// </summary>
		public virtual com.quavanex.PPRNBbase.uid.PortalUID getContextPUID() => this._contextPUID;

		public virtual void setContextPUID(com.quavanex.PPRNBbase.uid.PortalUID @object) => this._contextPUID = @object;
		
		public virtual void setLookupType(string iVal) => this._type = iVal;

		public virtual String getLookupType() => this._type;
		
		public virtual com.quavanex.PPRNBbase.uid.PortalUID getCurrentPUID() => this._currentPUID;

		public virtual void setCurrentPUID(com.quavanex.PPRNBbase.uid.PortalUID @object) => this._currentPUID = @object;

		[com.ms.vjsharp.cor.JavaFlags(4227077), com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
