/*
 * Holds an expression as a tree of nodes and evaluates it against a table of variable values. An
 * inner node keeps an operator code in oper and its operands in arg1 and arg2; a unary node leaves
 * arg1 null and keeps its operand in arg2. Leaf subclasses for numbers, literal text and variables
 * override the evaluation methods they need, and value walks the tree recursively down to them.
 * The same tree can be printed back with unparse, or searched for variable names with
 * getVariableExpression.
 */
using System;
namespace com.quavanex.defaultkit.BOEngineImpl.util
{
	/// <param name="arg1">- non-terminal, first expression (left side) 
	/// </param>
	/// <param name="arg2">- non-terminal, second expression (right side) 
	/// </param>
	/// <param name="oper">- operator 
	/// </param>
	[com.ms.vjsharp.cor.JavaInterfaces("1;com/quavanex/BOInterfaces/filter/BOFilter;")]
	public class Expression : com.quavanex.BOInterfaces.filter.BOFilter
	{		
		/// <summary>
		/// Left operand; it is null for a unary node and for leaves, which is how ToString, unparse
		/// and getValueType tell a unary node from a binary one.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public Expression arg1;
		
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public Expression arg2;
		
		/// <summary>
		/// One of the OP_ codes; it stays 0 in leaves built with the no-argument constructor, and
		/// the value switch has no case for 0.
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(0)]
		public int oper;
		
		/// <summary>** Binary operators supported 
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(24)]
		public const int OP_ADD = 1;
		
		[com.ms.vjsharp.cor.JavaFlags(24)]
		public const int OP_SUB = 2;
		
		[com.ms.vjsharp.cor.JavaFlags(24)]
		public const int OP_MUL = 3;
		
		[com.ms.vjsharp.cor.JavaFlags(24)]
		public const int OP_DIV = 4;
		
		[com.ms.vjsharp.cor.JavaFlags(24)]
		public const int OP_EXP = 5;
		
		[com.ms.vjsharp.cor.JavaFlags(24)]
		public const int OP_AND = 6;
		
		[com.ms.vjsharp.cor.JavaFlags(24)]
		public const int OP_IOR = 7;
		
		[com.ms.vjsharp.cor.JavaFlags(24)]
		public const int OP_XOR = 8;
		
		[com.ms.vjsharp.cor.JavaFlags(24)]
		public const int OP_NOT = 9;
		
		/// <summary>** Unary operators supported - NOT, NEG 
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(24)]
		public const int OP_NEG = 10;
		
		[com.ms.vjsharp.cor.JavaFlags(24)]
		public const int OP_EQUAL = 11;
		
		/// <summary>** Operators as strings 
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(24)]
		public static readonly System.String[] opVals = new System.String[]{"U", "+", "-", "*", "/", "", "&", "|", "^", "!", "-", ""};
		
		/// <summary> Terminal types supported 
		/// </summary>		
		[com.ms.vjsharp.cor.JavaFlags(24)]
		public const int T_STRING = 1;
		
		[com.ms.vjsharp.cor.JavaFlags(24)]
		public const int T_DOUBLE = 2;
		
		[com.ms.vjsharp.cor.JavaFlags(24)]
		public const int T_UNDEFINED = 0;
		
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public Expression()
		{
		}
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public Expression(int op, Expression a, Expression b)
		{
			arg1 = a;
			arg2 = b;
			oper = op;
		}
		/// <summary>
		/// Unary form: the operand goes to arg2 and arg1 stays null, so -x becomes (OP_NEG, null,
		/// x).
		/// </summary>
		[com.ms.vjsharp.cor.JavaFlags(4)]
		public Expression(int op, Expression a)
		{
			arg2 = a;
			oper = op;
		}

		/// <summary>Gets the list the variable of a expression
		/// </summary>
		/// <param name="_variables">vector to fill with the variables names
		/// </param>
		/// <returns> the vector of variables
		/// </returns>
		public virtual java.util.Vector getVariableExpression(java.util.Vector _variables)
		{
			// Constant leaves hold no variable, so only other children are visited, left before
			// right; a VariableExpression appends its own name, so BOVariable.a * 2 + BOColumn.b
			// yields BOVariable.a then BOColumn.b, and a name used twice is added twice.
			if (!(arg1 is ConstantExpression) && !(arg1 is StringConstantExpression) && (arg1 != null))
				arg1.getVariableExpression(_variables);
			if (!(arg2 is ConstantExpression) && !(arg2 is StringConstantExpression) && (arg2 != null))
				arg2.getVariableExpression(_variables);
			return _variables;
		}
		/// <summary>** Functions for evaluationOperators in a parentheses in front of function name
		/// </summary>
		public override System.String ToString()
		{
			// Uses each child's ToString, so leaves show their class label: 1+2 prints as
			// (ConstantExpression : 1.0+ConstantExpression : 2.0).
			System.Text.StringBuilder str = new System.Text.StringBuilder("(");
			if (arg1 != null)
				str.Append(arg1.ToString());
			str.Append(opVals[oper] + arg2.ToString() + ")");
			return str.ToString();
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOEvaluateExpressionError;")]
		public virtual int getValueType(java.util.Hashtable vars)
		{
			// Both branches return arg1's type, so a binary node takes its left operand's type.
			// A unary node (- or !) gives a number.
			if (arg1 == null)
				return T_DOUBLE;
			if (arg1.getValueType(vars) == arg2.getValueType(vars))
				return arg1.getValueType(vars);
			else
				return arg1.getValueType(vars);
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOEvaluateExpressionError;")]
		public virtual System.String stringValue(java.util.Hashtable vars)
		{
			// Concatenates the two operands' strings, so operands giving "ab" and "c" yield "abc";
			// it expects a binary node.
			return "" + arg1.stringValue(vars) + arg2.stringValue(vars);
		}

		public virtual System.String unparse()
		{
			// A unary node prints its operator straight before the operand, as in -x; a binary
			// node adds parentheses and spaces, so 1+2*3 unparses as (1.0 + (2.0 * 3.0)).
			if (arg1 == null)
				return opVals[oper] + arg2.unparse();
			return "(" + arg1.unparse() + " " + opVals[oper] + " " + arg2.unparse() + ")";
		}
		
		/// <summary>** Evaluation Function 
		/// </summary>
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/BOInterfaces/exception/BOEvaluateExpressionError;")]
		public virtual double value(java.util.Hashtable vars)
		{
			// Evaluates recursively from the leaves, and the result is always a double, including
			// for comparisons and bitwise operators.
			switch (oper)
			{				
				case OP_ADD:				
					return arg1.value(vars) + arg2.value(vars);
				
				case OP_SUB: 				
					return arg1.value(vars) - arg2.value(vars);
				
				case OP_MUL: 				
					return arg1.value(vars) * arg2.value(vars);
				
				case OP_DIV: 				
					// The divisor is evaluated once for the zero test and again for the division;
					// 7/0 throws instead of giving infinity, while 7/2 gives 3.5.
					if (arg2.value(vars) == 0)
					{
						throw new com.quavanex.BOInterfaces.exception.BOEvaluateExpressionError("divide by zero!");
					}
					else
					{
						return arg1.value(vars) / arg2.value(vars);
					}
				
				case OP_XOR: 				
					// Bitwise cases turn each operand into a long with doubleToLong and return the
					// long result as a double: 6 & 3 gives 2, 6 | 3 gives 7 and 6 # 3 gives 5.
					return com.ms.vjsharp.util.Utilities.doubleToLong(arg1.value(vars)) ^ com.ms.vjsharp.util.Utilities.doubleToLong(arg2.value(vars));
				
				case OP_IOR: 				
					return com.ms.vjsharp.util.Utilities.doubleToLong(arg1.value(vars)) | com.ms.vjsharp.util.Utilities.doubleToLong(arg2.value(vars));
				
				case OP_AND: 				
					return com.ms.vjsharp.util.Utilities.doubleToLong(arg1.value(vars)) & com.ms.vjsharp.util.Utilities.doubleToLong(arg2.value(vars));
				
				case OP_EXP: 				
					// Power goes through Math.Pow, so 2^10 gives 1024.
					return System.Math.Pow(arg1.value(vars), arg2.value(vars));
				
				case OP_NOT: 				
					// XOR with -1 flips every bit of the long, so !5 gives -6 and !0 gives -1.
					return com.ms.vjsharp.util.Utilities.doubleToLong(arg2.value(vars)) ^ - 1;
				
				case OP_NEG: 				
					return 0 - arg2.value(vars);
				
				case OP_EQUAL: 				
					try
					{
						// Both sides must report the same type, so comparing text with a number
						// throws.
						if (arg1.getValueType(vars) != arg2.getValueType(vars))
							throw new com.quavanex.BOInterfaces.exception.BOEvaluateExpressionError("Illegal operator in expression!");
						
						// Text compares by exact content and anything else by numeric equality,
						// giving 1 or 0; BOVariable.x = 3 with x stored as "3" reads both sides as
						// T_DOUBLE and gives 1.
						switch (arg1.getValueType(vars))
						{							
							case (T_STRING) : 							
								return String.Equals(arg1.stringValue(vars), arg2.stringValue(vars))?1:0;
							
							default  : 							
								return arg1.value(vars) == arg2.value(vars)?1:0;							
						}
					}
					catch (com.quavanex.BOInterfaces.exception.BOEvaluateExpressionError ex)
					{
						// An error from the type checks or from evaluating the operands is
						// rethrown as a new error that carries only the message.
						throw new com.quavanex.BOInterfaces.exception.BOEvaluateExpressionError(ex.getMessage());
					}		
				
				default : 				
					// Reached for any code outside the handled set, including 0 on leaves that do
					// not override value.
					throw new com.quavanex.BOInterfaces.exception.BOEvaluateExpressionError("Illegal operator in expression!");				
			}
		}

		[com.ms.vjsharp.cor.JavaThrownExceptions("1;java/lang/CloneNotSupportedException;")]
		[com.ms.vjsharp.cor.JavaFlags(4227077)]
		public virtual System.Object MemberwiseClone()
		{
			// The base call makes a shallow copy, so the copy shares the arg1 and arg2 subtrees
			// with the original.
			com.ms.vjsharp.lang.ObjectImpl.clone(this);
			return base.MemberwiseClone();
		}
	}
}
