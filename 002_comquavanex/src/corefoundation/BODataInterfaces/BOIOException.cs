/*
 * Signals an input/output failure as a Java exception that can carry a numeric error code.
 */
using System;

namespace com.quavanex.corefoundation.BODataInterfaces
{
    // Description: exception thrown in case of input/output error
    public class BOIOException : java.lang.Exception
    {
        /// <summary>
        /// Stays 0 unless a constructor taking a code sets it.
        /// </summary>
        public int errorcode = 0;

        public BOIOException() : base() { }

        public BOIOException(String mes) : base(mes) { }

        public BOIOException(int errorcode, String mes) : base(mes)
        {
            this.errorcode = errorcode;
        }

        /// <summary>
        /// No message is passed to the base class here.
        /// </summary>
        public BOIOException(int errorcode)
        {
            this.errorcode = errorcode;
        }

        public virtual int getErrorCode() { return errorcode; }
    }
}
