/*
 * Recursive-descent parser that reads tokens from a StreamTokenizer and builds an Expression tree.
 * Each method handles one precedence level and calls the next tighter one: expression takes &, |
 * and #, sum takes + and -, term takes *, / and =, factor takes ^, primary takes prefix ! and -,
 * and element takes numbers, words and parenthesised groups. Each level reads one token ahead and
 * pushes it back when it is not its own operator, leaving it for the level above. Tokenizer I/O
 * errors and unexpected input are reported as SyntaxError.
 */
using System;
namespace com.quavanex.defaultkit.BOEngineImpl.util
{
	
	
	public class ParseExpression : Expression
	{		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/defaultkit/BOEngineImpl/util/SyntaxError;")]
		public static Expression element(java.io.StreamTokenizer st)
		{
			Expression value_Renamed = null;
			
			try
			{
				switch (st.nextToken())
				{					
					
					case java.io.StreamTokenizer.TT_NUMBER:  
						// Numbers become constant leaves.
						value_Renamed = new ConstantExpression((System.Double) st.nval);
						break;					
					
					case java.io.StreamTokenizer.TT_WORD:    
						// A word with one of the three prefixes becomes a variable, looked up only
						// at evaluation time; any other word is kept as literal text, such as NULL
						// or abc.
						if (st.sval != null && (st.sval.StartsWith("BOColumn.", StringComparison.Ordinal) || st.sval.StartsWith("BOVariable.", StringComparison.Ordinal) || st.sval.StartsWith("BO.", StringComparison.Ordinal)))
						{
							value_Renamed = new VariableExpression(st.sval);
						}
						else
						{
							value_Renamed = new StringConstantExpression(st.sval);
						}
						break;					
					
					case '(':	
						// A parenthesised group restarts at the loosest level, so (1+2)*3 adds
						// first, and the token that follows must be ')'.
						value_Renamed = expression(st);
						st.nextToken();
						if (st.ttype != ')')
						{
							// The offending token is pushed back before throwing, so it is still
							// there for the caller to inspect.
							st.pushBack();
							throw new SyntaxError("Mismatched parenthesis.");
						}
						break;
					
					default:	
						st.pushBack();
						throw new SyntaxError("Unexpected symbol on input.");
					
				}
			}
			catch (java.io.IOException)
			{
				throw new SyntaxError("Caught an I/O exception.");
			}
			return value_Renamed;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/defaultkit/BOEngineImpl/util/SyntaxError;")]
		public static Expression primary(java.io.StreamTokenizer st)
		{
			try
			{
				switch (st.nextToken())
				{					
					case '!':						
						// Prefix operators recurse into primary, so they stack (--x is
						// NEG(NEG(x))) and bind tighter than ^: -2^2 parses as (-2)^2 and gives 4.
						return new Expression(Expression.OP_NOT, primary(st));
					
					case '-': 						
						return new Expression(Expression.OP_NEG, primary(st));
					
					default: 						
						st.pushBack();
						return element(st);
					
				}
			}
			catch (java.io.IOException)
			{
				throw new SyntaxError("Caught an I/O Exception.");
			}
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/defaultkit/BOEngineImpl/util/SyntaxError;")]
		public static Expression factor(java.io.StreamTokenizer st)
		{
			Expression result = primary(st);			
			try
			{
				if (st.nextToken() == '^')
				{					
					// Recursing into factor on the right makes ^ right-associative: 2^3^2 becomes
					// 2^(3^2), which is 512.
					result = new Expression(Expression.OP_EXP, result, factor(st));
				}
				else
				{
					st.pushBack();
				}
			}
			catch (java.io.IOException)
			{
				throw new SyntaxError("Caught an I/O Exception.");
			}
			return result;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/defaultkit/BOEngineImpl/util/SyntaxError;")]
		public static Expression term(java.io.StreamTokenizer st)
		{
			bool done = false;
			Expression result = factor(st);			
			// The loop folds to the left, so 8/4/2 becomes (8/4)/2, which is 1; '=' shares this
			// level with * and /, so 1+2=3 parses as 1+(2=3) and gives 1.
			while (!done)
			{
				try
				{
					switch (st.nextToken())
					{						
						
						case '*':  						
							result = new Expression(Expression.OP_MUL, result, factor(st));
							break;
						
						
						case '/':  						
							result = new Expression(Expression.OP_DIV, result, factor(st));
							break;
						
						case '=':  						
							result = new Expression(Expression.OP_EQUAL, result, factor(st));
							break;
						
						
						default :  						
							st.pushBack();
							done = true;
							break;
						
					}
				}
				catch (java.io.IOException)
				{
					throw new SyntaxError("Caught an I/O exception.");
				}
			}			
			return result;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/defaultkit/BOEngineImpl/util/SyntaxError;")]
		public static Expression sum(java.io.StreamTokenizer st)
		{
			bool done = false;
			Expression result = term(st);			
			while (!done)
			{
				try
				{
					// Same left-to-right folding: 5-2-1 gives 2, and because each operand comes
					// from term, 2+3*4 gives 14.
					switch (st.nextToken())
					{												
						case '+':  						
							result = new Expression(Expression.OP_ADD, result, term(st));
							break;						
						case '-':   						
							result = new Expression(Expression.OP_SUB, result, term(st));
							break;						
						default  :   						
							st.pushBack();
							done = true;
							break;						
					}
				}
				catch (java.io.IOException)
				{
					throw new SyntaxError("Caught an I/O Exception.");
				}
			}			
			return result;
		}
		
		[com.ms.vjsharp.cor.JavaThrownExceptions("1;com/quavanex/defaultkit/BOEngineImpl/util/SyntaxError;")]
		public static Expression expression(java.io.StreamTokenizer st)
		{			
			bool done = false;
			Expression result = sum(st);			
			while (!done)
			{
				try
				{
					// '#' is the XOR operator here; the token that ends the loop is pushed back,
					// so any text after a complete expression stays unread in the tokenizer.
					switch (st.nextToken())
					{												
						
						case '&':    						
							result = new Expression(Expression.OP_AND, result, sum(st));
							break;						
						case '|': 						
							result = new Expression(Expression.OP_IOR, result, sum(st));
							break;						
						case '#':  						
							result = new Expression(Expression.OP_XOR, result, sum(st));
							break;						
						default:  						
							done = true;
							st.pushBack();
							break;						
					}
				}
				catch (java.io.IOException)
				{
					throw new SyntaxError("Got an I/O Exception.");
				}
			}
			
			return result;
		}
	}
}
