/*
 * Checked exception thrown by ParseExpression when the input cannot be parsed or the tokenizer
 * fails; it carries only its message text.
 */
using System;
namespace com.quavanex.defaultkit.BOEngineImpl.util
{
	
	
	public class SyntaxError : java.lang.Exception
	{		
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		public override System.Object MemberwiseClone()
		{
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
		
		public SyntaxError()
		{
		}
		public SyntaxError(System.String s) : base(s)
		{
		}
	}
}
