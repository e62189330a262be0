/*
 * Wraps a lower-level Java exception inside a BOException, so an execution failure keeps its
 * cause, which getWrappedException returns as stored.
 */
using System;
using java.lang;
using com.quavanex.BOInterfaces.exception;

namespace com.quavanex.corefoundation.BODataInterfaces
{
    // Description: exception thrown in case of execution error
    public class BOExecutionException : BOException
    {
		/// <summary>
		/// Stays null until a constructor sets it.
		/// </summary>
		public java.lang.Exception wrappedException = null;
		
		public BOExecutionException(java.lang.Exception e) {
			wrappedException = e;
		}
		
		public BOExecutionException(String s, java.lang.Exception e) : base(s) {
			wrappedException = e;
		}
		
		public virtual java.lang.Exception getWrappedException() { return wrappedException; }
    }
}
