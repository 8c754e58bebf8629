// Stand-in for the runtime's procedure base class.
using System.Globalization;
using System.Threading;
using GeneXus.Application;

namespace GeneXus.Procedure
{
	public abstract class GXProcedure
	{
		public abstract void cleanup();

		public abstract void initialize();

		protected void exitApplication()
		{
			// The process goes on: the caller still takes the outputs after cleanup.
		}

		protected WaitCallback PropagateCulture(WaitCallback callback)
		{
			CultureInfo culture = CultureInfo.CurrentCulture;
			return state =>
			{
				CultureInfo.CurrentCulture = culture;
				callback(state);
			};
		}

		protected IGxContext context ;
		protected bool IsMain ;
	}

}
