/*
 * Carries a failure raised while a BOMethod runs by wrapping the underlying Java exception inside
 * a BOException; it has the same shape as BOExecutionException but is a separate type, so callers
 * can catch the two apart.
 */
using System;
using java.lang;
using com.quavanex.BOInterfaces.exception;

namespace com.quavanex.corefoundation.BODataInterfaces
{
    // Description: exception thrown in case of execution error during BOMethod execution
    public class BOMethodExecutionException : BOException
    {
        public java.lang.Exception wrappedException = null;

        public BOMethodExecutionException(java.lang.Exception e)
        {
            wrappedException = e;
        }

        public BOMethodExecutionException(String s, java.lang.Exception e)
            : base(s)
        {
            wrappedException = e;
        }
		
		public virtual java.lang.Exception getWrappedException() { return wrappedException; }
    }
}
