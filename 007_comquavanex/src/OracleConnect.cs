namespace com.quavanex
{
	namespace enovcollaborativeworkspace
	{
		namespace enovcwsinterfaces
		{
			/// <summary> Connection for the Oracle/OLE DB access. It reaches the same database as dbConnect
			/// (setting PPRAccess.Database); the Oracle dialect, DD-MON-YYYY dates, is OracleJDBCCalls'.
			/// </summary>
			public class OracleConnect:dbConnect
			{
			}
			//End of class OracleConnect
		}
	}
	//End of package enovcwsinterfaces;
}
