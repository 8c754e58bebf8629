/*
 * Holds one outcome as an integer error code and a reply string.
 */
using GeneXus.Application;

namespace GeneXus.Programs
{
	public class SdtGx_Resultado
	{
		public SdtGx_Resultado(IGxContext context)
		{
		}

		public int gxTpr_Codigoerror
		{
			get;
			set;
		}

		public string gxTpr_Respuesta
		{
			get;
			set;
		}
	}

}
