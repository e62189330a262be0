/*
 * Checked exception that carries an optional message and adds no state of its own; the clone
 * override returns a shallow copy.
 */
using System;
namespace com.quavanex.defaultkit.BOEngineImpl.util
{
	
	
	public class ExecError : java.lang.Exception
	{		
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		public ExecError()
		{
		}
		public ExecError(System.String s) : base(s)
		{
		}
	}
}
