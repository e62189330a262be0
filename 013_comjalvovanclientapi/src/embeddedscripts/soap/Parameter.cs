using System;

namespace com.jalvovan.client.api.embeddedscripts.soap
{
	
	/// <summary>
	/// <p>Title: Parameter</p>
	/// </summary>
	public class Parameter
	{
		/// <summary>
		/// The name and value are stored exactly as given, and either may be null.
		/// </summary>
		private System.Object name;
		private System.Object value;
		
		/// <summary>
		/// Initialize a new Parameter instance.
		/// </summary>
		/// <param name="name">The parameter name.</param>
		/// <param name="value">The parameter value.</param>
		public Parameter(System.Object name, System.Object value)
		{
			this.name = name;
			this.value = value;
		}
		
		/// <summary>
		/// Returns the name exactly as passed to the constructor.
		/// </summary>
		public virtual System.Object getName()
		{
			return name;
		}
		
		public virtual System.Object getValue()
		{
			return value;
		}
	}
}
