using com.quavanex.PPRNBbase.interfaces;
using com.quavanex.PPRNBregistry.services.query;

namespace com.quavanex.PPRNUIQuery.criteria
{
	public partial class PPRRestoreCriteria
	{
		/// <summary>
		/// The adapter's criteria model plug-in, or null.
		/// </summary>
		private static PPRCriteriaModelIF instanciateCriteriaModel(com.quavanex.catjsystem.CATSession iSession, string adapter)
		{
			return PPRQueryServices.getCriteriaModel(iSession, adapter);
		}

		/// <summary>
		/// The adapter's query result model plug-in, or null.
		/// </summary>
		public static PPRQueryResultModelIF instanciateQueryResultModel(com.quavanex.catjsystem.CATSession iSession, string adapter)
		{
			return PPRQueryServices.getQueryResultModel(iSession, adapter);
		}
	}
}
