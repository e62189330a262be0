/*
 * Leaf node for literal text, such as a word from the parser that has no variable prefix;
 * getValueType always reports T_STRING.
 */
using System;
namespace com.quavanex.defaultkit.BOEngineImpl.util
{
	
	[com.ms.vjsharp.cor.JavaFlags(32)]
	public class StringConstantExpression : Expression
	{
		private System.String v;
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public StringConstantExpression(System.String a) : base()
		{
			v = a;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOEvaluateExpressionError;")]
		public override int getValueType(java.util.Hashtable pgm)
		{			
			return T_STRING;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOEvaluateExpressionError;")]
		public override System.String stringValue(java.util.Hashtable pgm)
		{
			// The word NULL reads as empty text, so a variable holding "" equals NULL under '=',
			// while unparse still gives NULL.
			if (String.Equals(v, "NULL"))
				return "";
			else
				return v;
		}
		
		public override System.String unparse()
		{
			return v;
		}
		
		public override System.String ToString()
		{
			return "StringConstantExpression : " + v;
		}
	}
}
