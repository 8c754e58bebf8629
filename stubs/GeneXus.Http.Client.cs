// Stand-in for the runtime's HTTP client, on System.Net.Http.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using GeneXus.Application;

namespace GeneXus.Http.Client
{
	public class GxHttpClient
	{
		public GxHttpClient(IGxContext context)
		{
		}

		public void AddHeader(string name, string value)
		{
			headers.Add(new KeyValuePair<string, string>(name, value));
		}

		public void AddString(string text)
		{
			body.Append(text);
		}

		public void Execute(string method, string url)
		{
			reply = "";
			ErrDescription = "";
			try
			{
				HttpRequestMessage request = new HttpRequestMessage(new HttpMethod(method), url);
				request.Content = new StringContent(body.ToString());
				foreach (KeyValuePair<string, string> header in headers)
				{
					if (!request.Headers.TryAddWithoutValidation(header.Key, header.Value))
					{
						request.Content.Headers.Remove(header.Key);
						request.Content.Headers.TryAddWithoutValidation(header.Key, header.Value);
					}
				}
				using (HttpResponseMessage response = client.Send(request))
				{
					reply = new StreamReader(response.Content.ReadAsStream()).ReadToEnd();
				}
			}
			catch (Exception e)
			{
				ErrDescription = e.Message;
			}
		}

		public override string ToString()
		{
			return reply;
		}

		public string ErrDescription ;
		private string reply = "" ;
		private StringBuilder body = new StringBuilder() ;
		private List<KeyValuePair<string, string>> headers = new List<KeyValuePair<string, string>>() ;
		private static HttpClient client = new HttpClient() ;
	}

}
