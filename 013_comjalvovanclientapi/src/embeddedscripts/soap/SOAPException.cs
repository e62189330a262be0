using System;

namespace com.jalvovan.client.api.embeddedscripts.soap
{
	
	/// <summary>
	/// <p>Title: SOAPException</p>
	/// </summary>
	public class SOAPException:java.lang.Exception
	{
		/// <summary>
		/// The fault may be null when the exception comes from the client side only, for example a
		/// parse failure.
		/// </summary>
		private SOAPFault fault;
		
		/// <summary>
		/// Create a SOAP exception with two messages: 
		/// one from the client side and another from the server side.
		/// </summary>
		/// <param name="fault">The fault that caused this exception.</param>
		/// <param name="exceptionMessage">The error message of the exception occured in the client side.</param>
		public SOAPException(SOAPFault fault, System.String exceptionMessage) : base(exceptionMessage)
		{
			this.fault = fault;
		}
		
		/// <summary>
		/// Create a SOAP exception with only one message.
		/// </summary>
		/// <param name="exceptionMessage">The error message of the exception occured in the client side.</param>
		public SOAPException(System.String exceptionMessage):this(null, exceptionMessage)
		{
		}
		
		/// <summary>
		/// Set the fault.
		/// </summary>
		/// <param name="fault">The fault to set.</param>
		public virtual void  setFault(SOAPFault fault)
		{
			this.fault = fault;
		}
		
		/// <summary>
		/// Gets the fault.
		/// </summary>
		/// <returns>The fault.</returns>
		public virtual SOAPFault getFault()
		{
			return fault;
		}
		
		/// <summary>
		/// Get the exception message.
		/// </summary>
		/// <returns>The exception message.</returns>
		public override System.String getMessage()
		{
            return base.getMessage();
        }

        /// <summary>
        /// Converts the exception to its string representation.
        /// </summary>
        /// <returns>The exception, in string format.</returns>
        public override System.String ToString()
        {
            // When there is no fault, the string ends with a line break after the message and
            // nothing more.
            System.String buf = getMessage() + "\n" + (getFault() != null ? getFault().ToString() : "");
            return buf;
        }
    }
}
