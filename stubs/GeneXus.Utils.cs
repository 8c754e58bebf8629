// Stand-in for the runtime's string and event log helpers.
using System;

namespace GeneXus.Utils
{
	public static class StringUtil
	{
		public static string RTrim(string text)
		{
			return (text ?? "").TrimEnd(' ');
		}
	}

	public static class GXUtil
	{
		public static void SaveToEventLog(string source, Exception e)
		{
			Console.Error.WriteLine(source + ": " + e);
		}
	}

}
