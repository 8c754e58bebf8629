/*
 * Sends a JSON string by HTTP POST to a given URL and hands back the response body and any error
 * text. execute copies the inputs into fields, initialize creates the HTTP client and result
 * object, and executePrivate makes the call and then runs cleanup. A blank URL skips the call and
 * sets error "20" with a status message instead. executeSubmit runs the same work on a thread-pool
 * thread with a fresh instance.
 */
using System;
using GeneXus.Application;
using GeneXus.Data.NTier;
using GeneXus.Http;
using GeneXus.Procedure;
using GeneXus.Utils;

namespace GeneXus.Programs
{
	public class aprc_ws_lecturaws : GXProcedure
	{
		public aprc_ws_lecturaws()
		{
			context = new GxContext();
			DataStoreUtil.LoadDataStores(context);
			IsMain = true;
			context.SetDefaultTheme("TemaAdminLTE");
		}

		public aprc_ws_lecturaws(IGxContext context)
		{
			this.context = context;
			IsMain = false;
		}

		public void release()
		{
		}

		/// <summary>
		/// Inputs must be in fields before initialize and executePrivate run, and outputs are
		/// copied back only after executePrivate, including its cleanup, has finished.
		/// </summary>
		public void execute(string aP0_json, string aP1_ws, out string aP2_Gx_result, out string aP3_Gx_error)
		{
			this.AV9json = aP0_json;
			this.AV8ws = aP1_ws;
			this.Gx_result = "";
			this.Gx_error = "";
			initialize();
			executePrivate();
			aP2_Gx_result = this.Gx_result;
			aP3_Gx_error = this.Gx_error;
		}

		public string executeUdp(string aP0_json, string aP1_ws, out string aP2_Gx_result)
		{
			// The error text is written to the aP3_Gx_error field and is also the return value.
			execute(aP0_json, aP1_ws, out aP2_Gx_result, out aP3_Gx_error);
			return Gx_error;
		}

		public void executeSubmit(string aP0_json, string aP1_ws, out string aP2_Gx_result, out string aP3_Gx_error)
		{
			aprc_ws_lecturaws objaprc_ws_lecturaws;
			objaprc_ws_lecturaws = new aprc_ws_lecturaws();
			objaprc_ws_lecturaws.AV9json = aP0_json;
			objaprc_ws_lecturaws.AV8ws = aP1_ws;
			objaprc_ws_lecturaws.Gx_result = "";
			objaprc_ws_lecturaws.Gx_error = "";
			objaprc_ws_lecturaws.context.SetSubmitInitialConfig(context);
			objaprc_ws_lecturaws.initialize();
			// The queued work runs on the separate instance, so its result and error stay on that
			// instance.
			System.Threading.ThreadPool.QueueUserWorkItem(PropagateCulture(new System.Threading.WaitCallback(executePrivateCatch)),objaprc_ws_lecturaws);
			aP2_Gx_result = this.Gx_result;
			aP3_Gx_error = this.Gx_error;
		}

		private void executePrivateCatch(object stateInfo)
		{
			try
			{
				((aprc_ws_lecturaws)stateInfo).executePrivate();
			}
			catch (Exception e)
			{
				GXUtil.SaveToEventLog("Design", e);
				throw e;
			}
		}

		void executePrivate()
		{
			try
			{
				// RTrim makes a URL made only of spaces count as blank.
				if (!string.IsNullOrEmpty(StringUtil.RTrim( AV8ws)))
				{
					AV10httpClient.AddHeader("Content-type", "application/json");
					AV10httpClient.AddString(AV9json);
					AV10httpClient.Execute("POST", AV8ws);
					// The body is read without checking the status, and the client's error
					// description is passed back beside it.
					Gx_result = AV10httpClient.ToString();
					Gx_error = AV10httpClient.ErrDescription;
				}
				else
				{
					Gx_Resultado.gxTpr_Codigoerror = 20;
					Gx_Resultado.gxTpr_Respuesta = "La ruta del Web Service esta en blanco";
					Gx_error = "20";
					context.StatusMessage( AV17Pgmname+":"+Gx_Resultado.gxTpr_Respuesta);
				}
			}
			catch (Exception e)
			{
				// Any exception comes back as its message in Gx_error.
				Gx_error = e.Message;
			}
			cleanup();
		}

		public override void cleanup()
		{
			CloseOpenCursors();
			// Only the parameterless constructor sets IsMain to true, so a context passed in by a
			// caller keeps its connections open.
			if (IsMain)
			{
				context.CloseConnections();
			}
			exitApplication();
		}

		protected void CloseOpenCursors()
		{
		}

		public override void initialize()
		{
			AV10httpClient = new GeneXus.Http.Client.GxHttpClient( context);
			Gx_Resultado = new SdtGx_Resultado(context);
			AV17Pgmname = "APrc_ws_lecturaWS";
			context.Gx_err = 0;
		}

		private GeneXus.Http.Client.GxHttpClient AV10httpClient ;
		private SdtGx_Resultado Gx_Resultado ;
		private string AV17Pgmname ;
		private string AV9json ;
		private string Gx_error ;
		private string Gx_result ;
		private string AV8ws ;
		private string aP3_Gx_error ;
	}

}
