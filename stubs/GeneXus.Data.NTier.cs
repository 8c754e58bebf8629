// Stand-in for the runtime's data store loader: no data store is declared, so there is nothing to load.
using GeneXus.Application;

namespace GeneXus.Data.NTier
{
	public static class DataStoreUtil
	{
		public static void LoadDataStores(IGxContext context)
		{
		}
	}

}
