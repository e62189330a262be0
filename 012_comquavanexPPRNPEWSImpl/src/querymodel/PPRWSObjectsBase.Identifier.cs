namespace com.quavanex.PPRNPEWSImpl.querymodel
{
	using System;

	using Instance = com.quavanex.catjsystem.catjsyreplica.Instance;
	using com.quavanex.PPRNPEWS.utils;

	public partial class PPRWSObjectsBase
	{
		/// <summary>
		/// The object id of a replica row: the web services keep it in the attribute "_WS_UID_".
		/// </summary>
		public virtual String getIdentifier(Instance item)
		{
			return (String)PPRReplicaServices.getInstanceValue(item, "_WS_UID_");
		}
	}
}
