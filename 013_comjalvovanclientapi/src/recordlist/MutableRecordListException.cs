/*
 * Checked exception for record list errors, with an optional message. Its MemberwiseClone calls
 * ObjectImpl.clone, discards that result, and returns the runtime's shallow copy of the exception.
 */
using System;

using com.ms.vjsharp.cor;
using com.ms.vjsharp.lang;
using com.ms.vjsharp.util;
using com.ms.win32;
using java.awt;
using java.awt.@event;
using java.beans;
using java.io;
using java.lang;
using java.math;
using java.net;
using java.security;
using java.text;
using java.util;

namespace com.jalvovan.client.api.recordlist
{
	public class MutableRecordListException : java.lang.Exception
	{
		public MutableRecordListException()
		{
		}

		public MutableRecordListException(string msg) : base(msg)
		{
		}

		[JavaFlags(4227077)]
		[JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override object MemberwiseClone()
		{
			ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
