using System;

namespace com.jalvovan.client.api.embeddedscripts.soap
{
	
	/// <summary>
	/// <p>Title: SOAP Faullt</p>
    /// <p>Description: Represents the SOAP Fault data structure.</p>
	/// </summary>
	public class SOAPFault
	{
		
		/// <summary>
		/// The fault code.
		/// </summary>
		public System.String faultCode = null;
		
		/// <summary>
		/// The fault description.
		/// </summary>
		public System.String faultDescription = null;
		
		/// <summary>
		/// The fault details.
		/// </summary>
		public System.String details = null;
		
		/// <summary>
		/// Constructs the fault.
		/// </summary>
		/// <param name="faultCode">The fault code.</param>
		/// <param name="description">The fault description.</param>
		/// <param name="details">The fault details.</param>
		public SOAPFault(System.String faultCode, System.String description, System.String details)
		{
			// Fields are reset and then assigned, so any of the three may end up null when null is
			// passed in.
			this.faultCode = null;
			this.faultDescription = null;
			this.details = null;
			this.faultCode = faultCode;
			this.faultDescription = description;
			this.details = details;
		}
		
		/// <summary>
		/// Gets the Fault code.
		/// </summary>
		/// <returns>The Fault code.</returns>
		public virtual System.String getCode()
		{
			return faultCode;
		}
		
		/// <summary>
		/// Gets the Fault description.
		/// </summary>
		/// <returns>The Fault description.</returns>
		public virtual System.String getDescription()
		{
			return faultDescription;
		}
		
		/// <summary>
		/// Gets the Fault details.
		/// </summary>
		/// <returns>The Fault details.</returns>
		public virtual System.String getDetails()
		{
			return details;
		}

		/// <summary>
		/// Converts the fault to its string representation.
		/// </summary>
		/// <returns>The fault, in string format.</returns>
		public override System.String ToString()
		{
			// Null parts print as "null" in the text.
			System.String buf = "SOAP fault : " + faultCode + '\n' + "Description : " + faultDescription + '\n' + "Details : " + details + '\n';
			return buf;
		}
	}
}
