// Stand-in for the game's servers (device register, version check, statistics, pay results and the
// update CDN): a small HTTP server on 127.0.0.1, on a free port, on a background thread. The code's
// server addresses are fixed names, so the host points http_proxy at it and it takes the proxy
// form of each request. It keeps every request and answers by the path's last part.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;

public class GameServer
{
	public class Request
	{
		public string Host;
		public string Method;
		public string PathAndQuery;
		public string Body;
	}

	/// <summary>The version getVersion.do answers.</summary>
	public string Version = "1.0.0";
	/// <summary>The update CDN: other paths serve the file of their last part's name from here.</summary>
	public string CdnFolder;
	/// <summary>The pay-result answers are "0" (unpaid) unless a test's own call sets this.</summary>
	public bool Paid;
	/// <summary>An answer a test sets for a path's last part; null closes without answering.</summary>
	public readonly Dictionary<string, string> Answers = new Dictionary<string, string>();

	private readonly List<Request> _requests = new List<Request>();
	private readonly Dictionary<string, string> _uids = new Dictionary<string, string>();
	private readonly TcpListener _listener;

	public GameServer()
	{
		_listener = new TcpListener(IPAddress.Loopback, 0);
		_listener.Start();
		Thread thread = new Thread(Serve);
		thread.IsBackground = true;
		thread.Start();
	}

	public int Port
	{
		get { return ((IPEndPoint)_listener.LocalEndpoint).Port; }
	}

	public List<Request> Requests
	{
		get { lock (_requests) return new List<Request>(_requests); }
	}

	public void ClearRequests()
	{
		lock (_requests) _requests.Clear();
	}

	private void Serve()
	{
		while (true)
		{
			using (TcpClient client = _listener.AcceptTcpClient())
			{
				try
				{
					Handle(client.GetStream());
				}
				catch (IOException)
				{
				}
			}
		}
	}

	private void Handle(NetworkStream stream)
	{
		string head = ReadHead(stream);
		string[] lines = head.Split(new string[] { "\r\n" }, StringSplitOptions.None);
		string[] requestLine = lines[0].Split(' ');
		int length = 0;
		string host = string.Empty;
		foreach (string line in lines)
		{
			if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
				length = int.Parse(line.Substring(15).Trim());
			if (line.StartsWith("Host:", StringComparison.OrdinalIgnoreCase))
				host = line.Substring(5).Trim();
		}
		byte[] body = new byte[length];
		for (int read = 0; read < length;)
			read += stream.Read(body, read, length - read);

		Uri uri = new Uri(requestLine[1].StartsWith("http") ? requestLine[1] : "http://" + host + requestLine[1]);
		Request request = new Request();
		request.Host = uri.Host;
		request.Method = requestLine[0];
		request.PathAndQuery = uri.PathAndQuery;
		request.Body = Encoding.UTF8.GetString(body);
		lock (_requests) _requests.Add(request);

		string name = uri.AbsolutePath.Substring(uri.AbsolutePath.LastIndexOf('/') + 1);
		string answer;
		if (Answers.TryGetValue(name, out answer))
		{
			if (answer != null)
				Reply(stream, 200, Encoding.UTF8.GetBytes(answer));
			return;
		}
		switch (name)
		{
			case "gameUserRegister.do":
				Reply(stream, 200, Encoding.UTF8.GetBytes(Register(request.Body)));
				return;
			case "getVersion.do":
				Reply(stream, 200, Encoding.UTF8.GetBytes(JsonSerializer.Serialize(new Dictionary<string, string> {
					{ "returnCode", "0" }, { "returnResult", "SUCCESS" }, { "newVersion", Version }, { "newPath", string.Empty } })));
				return;
			case "playAction.do":
			case "itemSold.do":
				Reply(stream, 200, Encoding.UTF8.GetBytes("1"));
				return;
			case "requestPayResult.do":
			case "clientBuyItem_tencent.do":
				Reply(stream, 200, Encoding.UTF8.GetBytes(Paid ? "1" : "0"));
				return;
		}
		string file = CdnFolder == null || name.Length == 0 ? null : Path.Combine(CdnFolder, name);
		if (file != null && File.Exists(file))
			Reply(stream, 200, File.ReadAllBytes(file));
		else
			Reply(stream, 404, Encoding.UTF8.GetBytes("not found"));
	}

	/// <summary>A uid per imei: the same imei keeps its uid.</summary>
	private string Register(string body)
	{
		string imei = JsonDocument.Parse(body).RootElement.GetProperty("imei").GetString() ?? string.Empty;
		string uid;
		if (!_uids.TryGetValue(imei, out uid))
		{
			uid = (_uids.Count + 1).ToString();
			_uids.Add(imei, uid);
		}
		return JsonSerializer.Serialize(new Dictionary<string, object> {
			{ "returnCode", "0" }, { "returnResult", "SUCCESS" },
			{ "userInfo", new Dictionary<string, string> { { "uid", uid }, { "userName", "player" + uid } } } });
	}

	private static string ReadHead(NetworkStream stream)
	{
		List<byte> head = new List<byte>();
		while (head.Count < 4 || head[head.Count - 4] != '\r' || head[head.Count - 3] != '\n' || head[head.Count - 2] != '\r' || head[head.Count - 1] != '\n')
		{
			int b = stream.ReadByte();
			if (b < 0)
				throw new IOException("connection closed");
			head.Add((byte)b);
		}
		return Encoding.ASCII.GetString(head.ToArray());
	}

	private static void Reply(NetworkStream stream, int status, byte[] body)
	{
		string head = "HTTP/1.1 " + status + (status == 200 ? " OK" : " Not Found") + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n";
		byte[] bytes = Encoding.ASCII.GetBytes(head);
		stream.Write(bytes, 0, bytes.Length);
		stream.Write(body, 0, body.Length);
	}
}
