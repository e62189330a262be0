namespace com.quavanex
{
	namespace enovcollaborativeworkspace
	{
		namespace exception
		{
			/// <summary> Generic exception for workspace access errors.
			/// 
			/// </summary>
			public class WkAccessException:com.quavanex.catjsystem.CATError
			{
				
				
				/// <summary>
				/// Passes the causing error, the component name and the message id straight to
				/// CATError; this class adds no state of its own.
				/// </summary>
				public WkAccessException(java.lang.Throwable iFatherError, System.String iComponent, System.String iMsgId):base(iFatherError, iComponent, iMsgId)
				{
				}
			}
			//End of class WkAccessException;
		}
	}
	//End of package exception;
}
