/*
 * Runs aprc_ws_lecturaws against a local HttpListener. Each network test picks a free loopback
 * port, serves one canned reply and checks what was posted and what the procedure hands back. The
 * tests cover execute, executeUdp with nothing listening, a blank address and executeSubmit.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;
using GeneXus.Programs;
using Xunit;

public class aprc_ws_lecturawsTests
{
	static int FreePort()
	{
		// Port 0 lets the system choose a free port. The probe is stopped at once so the
		// HttpListener can bind that port next.
		TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
		probe.Start();
		int port = ((IPEndPoint)probe.LocalEndpoint).Port;
		probe.Stop();
		return port;
	}

	// Answers one request with the reply and hands back its method, content type and body;
	// fails with a TimeoutException when no request comes within 10 seconds.
	static Task<string[]> Listen(string url, string reply)
	{
		HttpListener listener = new HttpListener();
		listener.Prefixes.Add(url);
		listener.Start();
		return Task.Run(() =>
		{
			HttpListenerContext call = listener.GetContext();
			string body = new StreamReader(call.Request.InputStream).ReadToEnd();
			// Closing with the reply bytes sends the response and ends the call. The listener then
			// stops, since each test expects exactly one request.
			call.Response.Close(Encoding.UTF8.GetBytes(reply), true);
			listener.Stop();
			return new[] { call.Request.HttpMethod, call.Request.ContentType, body };
		}).WaitAsync(TimeSpan.FromSeconds(10));
	}

	[Fact]
	public async Task ExecutePostsTheJsonAndReturnsTheReply()
	{
		string url = "http://127.0.0.1:" + FreePort() + "/";
		Task<string[]> received = Listen(url, "{\"ok\":true}");
		new aprc_ws_lecturaws().execute("{\"id\":1}", url, out string result, out string error);
		// The array holds the method, content type and body in the order Listen returns them.
		Assert.Equal(new[] { "POST", "application/json", "{\"id\":1}" }, await received);
		Assert.Equal("{\"ok\":true}", result);
		Assert.Equal("", error);
	}

	[Fact]
	public void ExecuteUdpReturnsTheErrorWhenNothingListens()
	{
		// Nothing is bound to the fresh port, so the request fails. The error text comes back as
		// the return value, and result stays empty.
		string error = new aprc_ws_lecturaws().executeUdp("{}", "http://127.0.0.1:" + FreePort() + "/", out string result);
		Assert.NotEmpty(error);
		Assert.Equal("", result);
	}

	[Fact]
	public void BlankAddressIsRefusedWithError20()
	{
		// An address of only spaces counts as blank.
		new aprc_ws_lecturaws().execute("{}", "   ", out string result, out string error);
		Assert.Equal("20", error);
		Assert.Equal("", result);
	}

	[Fact]
	public async Task ExecuteSubmitSendsInTheBackground()
	{
		string url = "http://127.0.0.1:" + FreePort() + "/";
		Task<string[]> received = Listen(url, "");
		new aprc_ws_lecturaws().executeSubmit("{\"id\":2}", url, out string result, out string error);
		// Only the body is checked. Awaiting received waits up to 10 seconds for the post to
		// arrive from the background.
		Assert.Equal("{\"id\":2}", (await received)[2]);
	}
}
