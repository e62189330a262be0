using System;

namespace com.quavanex.enovtranslationservices.exceptions
{

	/// <summary>
	/// Exception carrying a category code that callers can read with getType.
	/// </summary>
	public class ResponseException : java.lang.Exception
	{
		private string type;
		
		/// <summary>
		/// Category codes passed as the type argument, for example NO_DTU when no command server is
		/// available.
		/// </summary>
		public static readonly string NULL_UID;
		public static readonly string NULL_SESSION;
		public static readonly string NULL_REQUEST;
		public static readonly string NULL_CONV_TYPE;
		public static readonly string UNKNOWN_DEF_TYPE;
		public static readonly string INVALID_COMMAND_SERVERS;
		public static readonly string NO_DTU;
		public static readonly string NO_DTU_MATCH_OS;
		public static readonly string NO_DTU_MATCH_FORMAT_OS;
		public static readonly string DIFFERENT_OS_REQS;
		public static readonly string NO_DTU_MATCH_SOURCE;
		public static readonly string NO_DTU_MULTICAD;
		
		public ResponseException(System.String message, System.String type) : base(message)
		{
			this.type = type;
		}
		
		
		public virtual string getType()
		{
			return type;
		}
		
		
		public virtual void  setType(System.String type)
		{
			this.type = type;
		}
	}
}
