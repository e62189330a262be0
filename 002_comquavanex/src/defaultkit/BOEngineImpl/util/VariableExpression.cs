/*
 * Leaf node for a named variable whose value is looked up under its full name in the table passed
 * to each evaluation method. It adds its name to the list built by getVariableExpression, decides
 * between text and number from the stored value, and turns stored text into a number with
 * invariant-culture parsing, so the same value can be used both in text comparisons and in
 * arithmetic.
 */
using System;
namespace com.quavanex.defaultkit.BOEngineImpl.util
{
	
	[com.ms.vjsharp.cor.JavaFlags(32)]
	public class VariableExpression : Expression
	{
		private System.String v;
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public VariableExpression(System.String a) : base()
		{
			v = a;
		}
		
		public override java.util.Vector getVariableExpression(java.util.Vector _variables)
		{
			// Appends without checking for duplicates, so each occurrence in the tree adds one
			// entry.
			_variables.addElement(v);
			return _variables;
		}
		
		public virtual System.String getVariableName()
		{
			return v;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOEvaluateExpressionError;")]
		public override System.String stringValue(java.util.Hashtable pgm)
		{
			// Only prefixed names are looked up, and the stored value is cast to a string; any
			// other name is returned as its own text, and a missing entry throws.
			if (v.StartsWith("BOColumn.", StringComparison.Ordinal) || v.StartsWith("BOVariable.", StringComparison.Ordinal) || v.StartsWith("BO.", StringComparison.Ordinal))
			{				
				System.String str = (System.String) pgm.get(v);
				
				if (str == null)
					throw new com.quavanex.BOInterfaces.exception.BOEvaluateExpressionError(v + " is undefined");
				return str;
			}
			else
			{				
				return v;
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOEvaluateExpressionError;")]
		public override int getValueType(java.util.Hashtable pgm)
		{
			if (v.StartsWith("BOColumn.", StringComparison.Ordinal) || v.StartsWith("BOVariable.", StringComparison.Ordinal) || v.StartsWith("BO.", StringComparison.Ordinal))
			{
				System.Object objValue = pgm.get(v);
				if (objValue == null)
					throw new com.quavanex.BOInterfaces.exception.BOEvaluateExpressionError(v + " is undefined");
				
				// Any value that is not a string, or a string that reads as a number, counts as
				// T_DOUBLE.
				double number;
				if (objValue is System.String && !toNumber((System.String) objValue, out number))
					return T_STRING;
				else
					return T_DOUBLE;
			}
			else
			{				
				// A name without one of the prefixes is treated as literal text.
				return T_STRING;
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOEvaluateExpressionError;")]
		public override double value(java.util.Hashtable pgm)
		{			
			// The lookup applies whatever the prefix; a missing entry is reported as undefined.
			// Values are kept as text: one that does not read as a number is an error.
			System.Object o = pgm.get(v);
			if (o == null)
				throw new com.quavanex.BOInterfaces.exception.BOEvaluateExpressionError(v + " is undefined");
			double number;
			if (o is System.String)
			{
				if (!toNumber((System.String) o, out number))
					throw new com.quavanex.BOInterfaces.exception.BOEvaluateExpressionError(v + " is not a number");
				return number;
			}
			// A value that is not a string is read as a java.lang.Double.
			return ((java.lang.Double) o).doubleValue();
		}
		
		private static bool toNumber(System.String s, out double number)
		{
			// Invariant culture with Float style: "1.5", " 2 " and "1e3" parse, the last to 1000,
			// while "1,5" and "1,000" do not.
			return System.Double.TryParse(s, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out number);
		}
		
		public override System.String unparse()
		{
			return v;
		}
		
		public override System.String ToString()
		{			
			return "VariableExpression: " + v;
		}
	}
}
