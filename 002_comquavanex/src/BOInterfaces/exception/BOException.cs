using System;

namespace com.quavanex.BOInterfaces.exception
{
    // Description: generic exception of the business objects and of the process engine
    public class BOException : java.lang.Exception
    {
        /// <summary>
        /// Stays 0 unless a constructor taking a code is used.
        /// </summary>
        public int errorcode = 0;

        public BOException() : base() { }

        public BOException(String mes) : base(mes) { }

        public BOException(int errorcode, String mes) : base(mes)
        {
            this.errorcode = errorcode;
        }

        public virtual int getErrorCode() { return errorcode; }
    }
}
