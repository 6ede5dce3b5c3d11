// Stand-in for the game's servers (the time server and the receipt check): one HttpListener on 127.0.0.1.
// Any GET answers 200 with a Date header; a POST to /checkreceipt/checkReceipt answers that the purchase is
// not paid; anything else is 404.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public static class LocalServer
{
	static readonly object s_lock = new object();
	static HttpListener s_listener;
	static string s_url;

	// Starts the server on a free port unless it runs already; returns its base URL.
	public static string Start()
	{
		lock (s_lock)
		{
			if (s_listener != null)
				return s_url;

			var probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();

			s_url = "http://127.0.0.1:" + port + "/";
			s_listener = new HttpListener();
			s_listener.Prefixes.Add(s_url);
			s_listener.Start();

			HttpListener listener = s_listener;
			var thread = new Thread(() => Serve(listener));
			thread.IsBackground = true;
			thread.Start();
			return s_url;
		}
	}

	public static void Stop()
	{
		lock (s_lock)
		{
			if (s_listener == null)
				return;
			s_listener.Close();
			s_listener = null;
			s_url = null;
		}
	}

	static void Serve(HttpListener listener)
	{
		while (true)
		{
			HttpListenerContext context;
			try
			{
				context = listener.GetContext();
			}
			catch (Exception)
			{
				return; // stopped
			}

			try
			{
				Answer(context);
			}
			catch (Exception e)
			{
				Console.Error.WriteLine("LocalServer: " + e.Message);
			}
		}
	}

	static void Answer(HttpListenerContext context)
	{
		HttpListenerRequest request = context.Request;
		HttpListenerResponse response = context.Response;
		using (var reader = new StreamReader(request.InputStream))
			reader.ReadToEnd();

		string body;
		if (request.HttpMethod == "GET")
		{
			response.StatusCode = 200;
			response.ContentType = "text/plain";
			body = "ok";
		}
		else if (request.HttpMethod == "POST" && request.Url.AbsolutePath == "/checkreceipt/checkReceipt")
		{
			response.StatusCode = 200;
			response.ContentType = "application/json";
			body = "{\"result\":{\"success\":0}}";
		}
		else
		{
			response.StatusCode = 404;
			response.ContentType = "text/plain";
			body = "not found";
		}

		response.Headers["Date"] = DateTime.UtcNow.ToString("r");
		byte[] bytes = Encoding.UTF8.GetBytes(body);
		response.ContentLength64 = bytes.Length;
		response.OutputStream.Write(bytes, 0, bytes.Length);
		response.Close();
	}
}
