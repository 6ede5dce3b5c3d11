using System;
using System.Diagnostics;
using System.Threading;
using UnityEngine;
using Xunit;

public class NetworkTests : GameTest
{
	// Frames while the request runs on the wire, until it answers (at most 5 s of wall time).
	static void RunUntil(Func<bool> done)
	{
		var watch = Stopwatch.StartNew();
		while (!done() && watch.ElapsedMilliseconds < 5000)
		{
			Engine.Frame();
			Thread.Sleep(5);
		}
		Assert.True(done());
	}

	// The server time comes from the server's Date header; offline there is none.
	[Fact]
	public void ServerTimeComesFromTheServerAndNoneOffline()
	{
		Assert.InRange((SMWWW.instance.GetServerTime() - DateTime.Now).TotalSeconds, -5, 5);
		Application.internetReachability = NetworkReachability.NotReachable;
		Assert.Equal(DateTime.MinValue, SMWWW.instance.GetServerTime());

		// Online, but the time server does not answer: none either.
		Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		var closed = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
		closed.Start();
		Config.TIME_SERVER_URL = "http://127.0.0.1:" + ((System.Net.IPEndPoint)closed.LocalEndpoint).Port + "/";
		closed.Stop();
		Assert.Equal(DateTime.MinValue, new GameObject("WWW").AddComponent<SMWWW>().GetServerTime());
	}

	// A receipt the server doesn't accept reports unpaid, a frame-driven answer.
	[Fact]
	public void AnUnacceptedReceiptReportsUnpaid()
	{
		bool? paid = null;
		SMWWW.instance.SendReceipt("dia_100", "token", (success, text) => paid = success);
		Assert.Null(paid);
		RunUntil(() => paid.HasValue);
		Assert.False(paid);
	}

	// Send (with the device id) hands on the server's text, or fails with none on an error answer.
	[Fact]
	public void SendGetsTheServerText()
	{
		string text = null;
		bool? ok = null;
		string id = SMWWW.instance.GetDeviceID();
		Assert.False(string.IsNullOrEmpty(id));
		var form = new WWWForm();
		form.AddField("id", id);
		SMWWW.instance.Send(Config.RECEIPT_CHECK_URL, form, (success, t) => { ok = success; text = t; });
		RunUntil(() => ok.HasValue);
		Assert.True(ok);
		Assert.Contains("\"success\"", text);

		ok = null;
		SMWWW.instance.Send(Config.TIME_SERVER_URL + "nothing", form, (success, t) => { ok = success; text = t; });
		RunUntil(() => ok.HasValue);
		Assert.False(ok);
		Assert.Null(text);
	}
}
