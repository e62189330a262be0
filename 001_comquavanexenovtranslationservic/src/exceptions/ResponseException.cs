using System;

namespace com.quavanex.enovtranslationservices.exceptions
{
	using ENOVTranslationServerResponse = com.quavanex.enovtranslationservices.utils.ENOVTranslationServerResponse;

	/// <summary>
	/// Exception carrying a category code that callers can read with getType.
	/// </summary>
	public class ResponseException : java.lang.Exception
	{
		private string type;
		
		/// <summary>
		/// Category codes passed as the type argument, for example NO_DTU when no command server is
		/// available. The servlet sends the type as the client's error code, so each one is the
		/// ENOVTranslationServerResponse code it stands for.
		/// </summary>
		public static readonly string NULL_UID = ENOVTranslationServerResponse.ERROR_NO_TESSELLATION_UID;
		public static readonly string NULL_SESSION = ENOVTranslationServerResponse.ERROR_INTERNAL;
		public static readonly string NULL_REQUEST = ENOVTranslationServerResponse.ERROR_INTERNAL;
		public static readonly string NULL_CONV_TYPE = ENOVTranslationServerResponse.ERROR_INTERNAL;
		public static readonly string UNKNOWN_DEF_TYPE = ENOVTranslationServerResponse.ERROR_UNKNOWN_DEFINITION_TYPE;
		public static readonly string INVALID_COMMAND_SERVERS = ENOVTranslationServerResponse.ERROR_NO_DTU;
		public static readonly string NO_DTU = ENOVTranslationServerResponse.ERROR_NO_DTU;
		public static readonly string NO_DTU_MATCH_OS = ENOVTranslationServerResponse.ERROR_NO_DTU_MATCH_OS;
		public static readonly string NO_DTU_MATCH_FORMAT_OS = ENOVTranslationServerResponse.ERROR_NO_DTU_MATCH_FORMAT_OS;
		public static readonly string DIFFERENT_OS_REQS = ENOVTranslationServerResponse.ERROR_DIFFERENT_OS_REQS;
		public static readonly string NO_DTU_MATCH_SOURCE = ENOVTranslationServerResponse.ERROR_NO_DTU_MATCH_SOURCE;
		public static readonly string NO_DTU_MULTICAD = ENOVTranslationServerResponse.ERROR_NO_DTU_MULTICAD;
		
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
