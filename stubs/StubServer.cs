// Stand-in for the remote hosts the app calls (the alert host, the connection test, the video host): a minimal HTTP/1.1 file server.
// Listens on 127.0.0.1 and serves <root>/<path> whatever host the request names, so it also works as the target of http_proxy.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace UnityEngine
{
	public class StubServer : IDisposable
	{
		readonly string m_Root;
		TcpListener m_Listener;
		volatile bool m_Running;

		public int Port { get; private set; }

		public StubServer(int port, string rootFolder)
		{
			Port = port;
			m_Root = Path.GetFullPath(rootFolder);
		}

		public void Start()
		{
			m_Listener = new TcpListener(IPAddress.Loopback, Port);
			m_Listener.Start();
			Port = ((IPEndPoint)m_Listener.LocalEndpoint).Port;
			m_Running = true;
			new Thread(Accept) { IsBackground = true, Name = "StubServer" }.Start();
		}

		void Accept()
		{
			while (m_Running)
			{
				TcpClient client;
				try { client = m_Listener.AcceptTcpClient(); }
				catch (Exception) { return; }
				ThreadPool.QueueUserWorkItem(_ => Serve(client));
			}
		}

		// One request per connection: "GET /path HTTP/1.1" or, through a proxy, "GET http://host/path HTTP/1.1".
		void Serve(TcpClient client)
		{
			using (client)
			{
				try
				{
					var stream = client.GetStream();
					stream.ReadTimeout = 10000;
					// The method and headers are ignored, so any request, GET or not, gets the
					// file at its path; a malformed request line throws and closes without a
					// reply.
					string target = ReadHead(stream).Split("\r\n")[0].Split(' ')[1];
					int code = 404;
					string type = "text/plain; charset=utf-8";
					byte[] body = Encoding.UTF8.GetBytes("not found\n");
					if (target.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || target.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
						target = new Uri(target).AbsolutePath;
					int q = target.IndexOfAny(new[] { '?', '#' });
					if (q >= 0) target = target.Substring(0, q);
					string file = Path.GetFullPath(Path.Combine(m_Root, Uri.UnescapeDataString(target).TrimStart('/')));
					if (file.StartsWith(m_Root + Path.DirectorySeparatorChar) && File.Exists(file))
					{
						code = 200;
						body = File.ReadAllBytes(file);
						if (Array.IndexOf(new[] { ".txt", ".xml", ".json", ".csv" }, Path.GetExtension(file).ToLowerInvariant()) < 0)
							type = "application/octet-stream";
					}
					string reason = code == 200 ? "OK" : "Not Found";
					var head = Encoding.ASCII.GetBytes("HTTP/1.1 " + code + " " + reason + "\r\nContent-Type: " + type +
						"\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n");
					stream.Write(head, 0, head.Length);
					stream.Write(body, 0, body.Length);
					stream.Flush();
					client.Client.Shutdown(SocketShutdown.Send);
				}
				catch (Exception) { }
			}
		}

		static string ReadHead(NetworkStream stream)
		{
			var sb = new StringBuilder();
			var one = new byte[1];
			while (sb.Length < 65536 && stream.Read(one, 0, 1) == 1)
			{
				sb.Append((char)one[0]);
				if (sb.Length >= 4 && sb[sb.Length - 1] == '\n' && sb[sb.Length - 2] == '\r' && sb[sb.Length - 3] == '\n' && sb[sb.Length - 4] == '\r') break;
			}
			return sb.ToString();
		}

		public void Stop()
		{
			m_Running = false;
			try { m_Listener?.Stop(); } catch (Exception) { }
		}

		public void Dispose() => Stop();
	}
}
