/*
 * Fills a "GetObject" replica for a query adapter setting. The entry method looks up the setting
 * query by UID and, only when it is found, creates one class named after the UID type with UID and
 * Name attributes. It then dispatches on the query's type code to one of two overloads, which add
 * further attributes to the same class and instance. Type 2 adds the persistent query's adapter,
 * user and criteria, and type 3 adds the adapter and ID of a find-in UID. Other type codes keep
 * UID and Name only.
 */
using com.quavanex.PPRNBbase.uid;

using com.quavanex.catjwsinfra.catjwsitype;
using com.quavanex.catjsystem.catjsyreplica;


using com.quavanex.pprgenericws;

using com.quavanex.PPRNPEWS.utils;

using com.quavanex.PPRNBregistry.services.query;
using com.quavanex.PPRNBregistry.services.persistency.query;

namespace com.quavanex.PPRNPEWSImpl.defaults
{

public class QueryAdapterWebServiceImpl : PPRGenericServicesHelper
{
	private	const string COMPONENT_NAME = "PPRNPEWSImpl";
	private	static com.quavanex.catjsystem.catjsymonitor.CATIMonitor _trace = com.quavanex.catjsystem.catjsymonitor.CATMonitorServices.createTrace("PPRNPEWSImpl/QueryAdapterWebServiceImpl");

  	public static void dataSet_ForGetObject( ReplicaHolder replicaHolder, PortalUID portalUid)
	{
		Replica  replica = new Replica("GetObject");

		// This is set before the lookup, so a missing query still hands back a replica with no
		// class in it.
		replicaHolder.setValue( replica );

		PPRSettingQuery pprQuery = PPRSettingQuery.getSettingQuery( portalUid );

		if( pprQuery != null)
		{
			ClassDef classDef = replica.createClassDef( portalUid.getType() ) ;

			AttributeDef uidDef = new AttributeDef( "UID", AttributeType.String ) ;

			AttributeDef nameDef = new AttributeDef( "Name", AttributeType.String ) ;


			classDef.getAttributes().add( uidDef );

			classDef.getAttributes().add( nameDef );


			Instance instance = classDef.createInstance() ;

			PPRReplicaServices.setInstanceValue( instance, "UID", portalUid.ToString() );
			PPRReplicaServices.setInstanceValue( instance, "Name", pprQuery.getTag() );


			switch( pprQuery.getSettingQueryType())
			{
				case 2 :
					PPRPersistencyQuery persQuery = pprQuery.getPersistentQuery();

					dataSet_ForGetObject( classDef, instance, persQuery );
					break ;
				case 3 :
					// The find-in value is turned into a PortalUID so the overload can split out
					// its adapter and ID.
					PortalUID findInPortalUid = PortalUID.getPortalUID( pprQuery.getFindInPortalUid() );
					dataSet_ForGetObject( classDef, instance, findInPortalUid );

					break ;
			} // EOS switch
		} // EOI querty != null
	}

/// <summary>
/// Adds Adapter, User and Value to the class and instance; Value holds the criteria object's string
/// form.
/// </summary>
public static void dataSet_ForGetObject( ClassDef classDef, Instance instance, PPRPersistencyQuery persistentQuery)
	{
			AttributeDef adapter = new AttributeDef( "Adapter", AttributeType.String ) ;

			AttributeDef user = new AttributeDef( "User", AttributeType.String ) ;

			AttributeDef value = new AttributeDef( "Value", AttributeType.String ) ;




			classDef.getAttributes().add( adapter );

			classDef.getAttributes().add( user );

			classDef.getAttributes().add( value );





			PPRReplicaServices.setInstanceValue( instance, "Adapter", persistentQuery.getAdapterId() );
			PPRReplicaServices.setInstanceValue( instance, "User", persistentQuery.getUserName() );
			PPRReplicaServices.setInstanceValue( instance, "Value", persistentQuery.getCriteria().ToString() );


	}
	
	/// <summary>
	/// Adds Adapter and FindIn, taken from the find-in UID's adapter and ID parts rather than its
	/// whole string.
	/// </summary>
	public static void dataSet_ForGetObject( ClassDef classDef, Instance instance, PortalUID findInPortalUid)
	{
			AttributeDef adapterDef = new AttributeDef( "Adapter", AttributeType.String ) ;

			AttributeDef findInDef = new AttributeDef( "FindIn", AttributeType.String ) ;


			classDef.getAttributes().add( adapterDef );

			classDef.getAttributes().add( findInDef );



			PPRReplicaServices.setInstanceValue( instance, "Adapter", findInPortalUid.getAdapter() );
			PPRReplicaServices.setInstanceValue( instance, "FindIn", findInPortalUid.getID() );


	}
	
} // EOJ:QueryAdapterWebServiceImpl

}
