/*
 * Builds a "GetObject" replica describing one setting query, with a single class named after the
 * UID's type and one instance. The UID attribute is always filled. The QUERYXMLDlg type also adds
 * the query's tag as Name and its dialog XML as XMLDlg. QUERYAdmin adds only Name, and any other
 * type keeps UID alone.
 */
using com.quavanex.PPRNBbase.uid;

using com.quavanex.catjwsinfra.catjwsitype;
using com.quavanex.catjsystem.catjsyreplica;

using com.quavanex.pprgenericws;

using com.quavanex.PPRNPEWS.utils;
using com.quavanex.PPRNBregistry.services.query;

namespace com.quavanex.PPRNPEWSImpl.defaults
{

public class CATSettingWebServiceImpl : PPRGenericServicesHelper
{
	private	const string COMPONENT_NAME = "PPRNPEWSImpl";
	private	static com.quavanex.catjsystem.catjsymonitor.CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATMonitorServices.createTrace("PPRNPEWSImpl/CATSettingWebServiceImpl");

  	public static void dataSet_ForGetObject( ReplicaHolder replicaHolder, PortalUID portalUid)
	{
		Replica  replica = new Replica("GetObject");

		// The replica goes into the holder before it is filled, so the caller gets it even when no
		// setting query is found.
		replicaHolder.setValue( replica );
		


		string typeCode = portalUid.getType();

		ClassDef classDef = replica.createClassDef( typeCode ) ;

		AttributeDef uidDef = new AttributeDef( "UID", AttributeType.String ) ;

		classDef.getAttributes().add( uidDef );

		Instance instance = classDef.createInstance() ;

		PPRReplicaServices.setInstanceValue( instance, "UID", portalUid.ToString() );


	       if ("QUERYXMLDlg".Equals(typeCode))
	       {
	    	   PPRSettingQuery settingQuery = PPRSettingQuery.getSettingQuery(portalUid);

		   // A null lookup leaves the instance with only its UID.
		   if (settingQuery != null)
		   {
			AttributeDef nameDef = new AttributeDef( "Name", AttributeType.String ) ;
			AttributeDef xmlDef = new AttributeDef( "XMLDlg", AttributeType.String ) ;

			classDef.getAttributes().add( nameDef );
			classDef.getAttributes().add( xmlDef );

			PPRReplicaServices.setInstanceValue( instance, "Name", settingQuery.getTag() );
			PPRReplicaServices.setInstanceValue( instance, "XMLDlg", settingQuery.getXmlDlg() );
		   }

	       }
	       else
			if ("QUERYAdmin".Equals(typeCode))
			{
			    	PPRSettingQuery settingQuery = PPRSettingQuery.getSettingQuery(portalUid);

		   		if (settingQuery != null)
		   		{
					AttributeDef nameDef = new AttributeDef( "Name", AttributeType.String ) ;


					classDef.getAttributes().add( nameDef );

					PPRReplicaServices.setInstanceValue( instance, "Name", settingQuery.getTag() );
				}		     
				  
			}

	}

} // EOJ:CATSettingWebServiceImpl

}
