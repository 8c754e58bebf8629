// Stand-in for the runtime's context: keeps the theme and writes status messages to standard output.
using System;

namespace GeneXus.Application
{
	public interface IGxContext
	{
		int Gx_err { get; set; }
		void SetDefaultTheme(string theme);
		void SetSubmitInitialConfig(IGxContext context);
		void StatusMessage(string message);
		void CloseConnections();
	}

	public class GxContext : IGxContext
	{
		public int Gx_err { get; set; }

		public void SetDefaultTheme(string theme)
		{
			this.theme = theme;
		}

		public void SetSubmitInitialConfig(IGxContext context)
		{
			if (context is GxContext submitter)
			{
				theme = submitter.theme;
			}
		}

		public void StatusMessage(string message)
		{
			Console.WriteLine(message);
		}

		public void CloseConnections()
		{
			// This program opens no data store, so there is nothing to close.
		}

		private string theme ;
	}

}
