// Plain stand-in for the game server and the asset server: each request is answered with a file from a data folder.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading;

namespace GameServer
{
	/// <summary>
	/// One request as the server received it, kept so tests can check what the client sent.
	/// </summary>
	public class ReceivedRequest
	{
		public string Method;
		/// <summary>URL path without the query string, e.g. "/api/store".</summary>
		public string Path;
		/// <summary>Request headers; names compare case-insensitively.</summary>
		public Dictionary<string, string> Headers;
		public string Body;
		/// <summary>
		/// Fields of the body: an application/x-www-form-urlencoded body (a=1&amp;b=2), or a JSON
		/// object, which is what ApiUtils.CallApi posts.
		/// </summary>
		public Dictionary<string, string> Form;
		/// <summary>The data file that answered, or null when the path is not served.</summary>
		public string ServedFile;
	}

	/// <summary>
	/// Serves "/&lt;path&gt;" with "&lt;data&gt;/&lt;path&gt;.json" or else "&lt;data&gt;/&lt;path&gt;" as it is,
	/// with the header STATUS: true; any other path gets STATUS: false and an ErrorVO body. No
	/// state and no logic: the data files are the input. Listens on 127.0.0.1 only.
	/// </summary>
	public class Server : IDisposable
	{
		public readonly string DataDir;
		public readonly ConcurrentQueue<ReceivedRequest> Requests = new ConcurrentQueue<ReceivedRequest>();
		/// <summary>Where the one line per request goes; null for silence.</summary>
		public TextWriter Log = Console.Out;

		HttpListener listener;
		Thread thread;

		public Server(string dataDir, int port = 0)
		{
			DataDir = System.IO.Path.GetFullPath(dataDir);
			Port = port;
		}

		/// <summary>The port in use; when 0 was asked for, the free port picked by Start.</summary>
		public int Port { get; private set; }

		public string BaseUrl
		{
			get { return "http://127.0.0.1:" + Port + "/"; }
		}

		public void Start()
		{
			// HttpListener cannot bind port 0, so a free port is found first; another program may
			// take it in between, hence the few retries.
			for (int attempt = 0; ; attempt++)
			{
				int port = Port != 0 ? Port : FreePort();
				HttpListener candidate = new HttpListener();
				candidate.Prefixes.Add("http://127.0.0.1:" + port + "/");
				try
				{
					candidate.Start();
				}
				catch (HttpListenerException) when (Port == 0 && attempt < 5)
				{
					candidate.Close();
					continue;
				}
				listener = candidate;
				Port = port;
				break;
			}
			thread = new Thread(Loop) { IsBackground = true, Name = "GameServer" };
			thread.Start();
		}

		public void Stop()
		{
			if (listener == null)
				return;
			listener.Close();
			thread.Join();
			listener = null;
		}

		public void Dispose()
		{
			Stop();
		}

		static int FreePort()
		{
			TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
			probe.Start();
			int port = ((IPEndPoint)probe.LocalEndpoint).Port;
			probe.Stop();
			return port;
		}

		void Loop()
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
					return;	// closed by Stop
				}
				try
				{
					Answer(context);
				}
				catch (Exception e)
				{
					// The client went away while the answer was written.
					if (Log != null)
						Log.WriteLine(context.Request.HttpMethod + " " + context.Request.Url.AbsolutePath + " -> failed: " + e.Message);
				}
			}
		}

		void Answer(HttpListenerContext context)
		{
			HttpListenerRequest request = context.Request;
			string path = Uri.UnescapeDataString(request.Url.AbsolutePath);
			string body;
			using (StreamReader reader = new StreamReader(request.InputStream, Encoding.UTF8))
				body = reader.ReadToEnd();

			Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			foreach (string name in request.Headers.AllKeys)
				headers[name] = request.Headers[name];

			string relative = path.Trim('/');
			string file = null;
			if (relative.Length > 0)
			{
				string asJson = System.IO.Path.Combine(DataDir, relative + ".json");
				string asIs = System.IO.Path.Combine(DataDir, relative);
				if (File.Exists(asJson))
					file = asJson;
				else if (File.Exists(asIs))
					file = asIs;
			}

			Requests.Enqueue(new ReceivedRequest
			{
				Method = request.HttpMethod,
				Path = path,
				Headers = headers,
				Body = body,
				Form = ParseFields(body),
				ServedFile = file,
			});

			HttpListenerResponse response = context.Response;
			response.StatusCode = 200;
			byte[] bytes;
			string shown;
			if (file != null)
			{
				bytes = File.ReadAllBytes(file);
				response.AddHeader("STATUS", "true");
				response.ContentType = ContentType(file, bytes);
				shown = System.IO.Path.Combine(System.IO.Path.GetFileName(DataDir), System.IO.Path.GetRelativePath(DataDir, file)).Replace('\\', '/');
			}
			else
			{
				// ErrorVO shape.
				string error = JsonSerializer.Serialize(new { ErrorCode = 404, ErrorText = "Not Found", ErrorMsg = relative + " is not served" });
				bytes = Encoding.UTF8.GetBytes(error);
				response.AddHeader("STATUS", "false");
				response.ContentType = "application/json";
				shown = "STATUS false (not served)";
			}
			response.ContentLength64 = bytes.Length;
			response.OutputStream.Write(bytes, 0, bytes.Length);
			response.OutputStream.Close();
			if (Log != null)
				Log.WriteLine(request.HttpMethod + " " + path + " -> 200 " + shown);
		}

		static string ContentType(string file, byte[] bytes)
		{
			switch (System.IO.Path.GetExtension(file).ToLowerInvariant())
			{
			case ".json":
				return "application/json";
			case ".txt":
				return "text/plain; charset=utf-8";
			case ".html":
			case ".htm":
				return "text/html; charset=utf-8";
			}
			// Files without an extension: the bulletin page is HTML, asset bundles are data.
			return bytes.Length > 0 && bytes[0] == (byte)'<' ? "text/html; charset=utf-8" : "application/octet-stream";
		}

		static Dictionary<string, string> ParseFields(string body)
		{
			Dictionary<string, string> fields = new Dictionary<string, string>();
			string text = body.Trim();
			if (text.StartsWith("{"))
			{
				try
				{
					using (JsonDocument document = JsonDocument.Parse(text))
					{
						foreach (JsonProperty property in document.RootElement.EnumerateObject())
							fields[property.Name] = property.Value.ValueKind == JsonValueKind.String ? property.Value.GetString() : property.Value.GetRawText();
					}
					return fields;
				}
				catch (JsonException)
				{
					// Not JSON after all: read it as a form below.
				}
			}
			foreach (string pair in text.Split('&', StringSplitOptions.RemoveEmptyEntries))
			{
				int equals = pair.IndexOf('=');
				string key = equals < 0 ? pair : pair.Substring(0, equals);
				string value = equals < 0 ? string.Empty : pair.Substring(equals + 1);
				fields[Decode(key)] = Decode(value);
			}
			return fields;
		}

		static string Decode(string text)
		{
			return Uri.UnescapeDataString(text.Replace('+', ' '));
		}
	}
}
