/*
 * Leaf node holding a fixed number: value returns it whatever the table holds, getValueType always
 * reports T_DOUBLE, and both text forms use Java's Double.toString, so 3 prints as 3.0.
 */
using System;
namespace com.quavanex.defaultkit.BOEngineImpl.util
{
	
	[com.ms.vjsharp.cor.JavaFlags(32)]
	public class ConstantExpression : Expression
	{
		/// <summary>
		/// Set once by the constructor; the parser stores each numeric token here.
		/// </summary>
		private System.Double v;
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public ConstantExpression(System.Double a) : base()
		{
			v = a;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOEvaluateExpressionError;")]
		public override double value(java.util.Hashtable pgm)
		{
			return v;
		}
		
		public override int getValueType(java.util.Hashtable pgm)
		{
			return T_DOUBLE;
		}
		
		public override System.String stringValue(java.util.Hashtable pgm)
		{
			return java.lang.Double.toString(v);
		}
		
		public override System.String unparse()
		{
			return "" + java.lang.Double.toString(v);
		}
		
		public override System.String ToString()
		{
			return "ConstantExpression : " + java.lang.Double.toString(v);
		}
	}
}
