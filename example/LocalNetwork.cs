// The device's network for the start: a plain HTTP proxy on this machine. A request for a file
// that data/ holds gets the file, a site's front page gets a plain page, anything else a 404.
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

public static class LocalNetwork
{
	public static int Start(string folder)
	{
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		var thread = new Thread(() =>
		{
			while (true)
			{
				using (TcpClient client = listener.AcceptTcpClient())
				using (NetworkStream stream = client.GetStream())
				{
					var reader = new StreamReader(stream, Encoding.ASCII);
					string[] request = (reader.ReadLine() ?? "").Split(' ');
					while (!string.IsNullOrEmpty(reader.ReadLine())) { }
					string path = request.Length > 1 ? new System.Uri(new System.Uri("http://x/"), request[1]).AbsolutePath : "/";
					string file = Path.Combine(folder, Path.GetFileName(path));
					byte[] body = path == "/" ? Encoding.ASCII.GetBytes("ok") : File.Exists(file) ? File.ReadAllBytes(file) : null;
					string head = (body == null ? "HTTP/1.1 404 Not Found" : "HTTP/1.1 200 OK") + "\r\nContent-Length: " + (body == null ? 0 : body.Length) + "\r\nConnection: close\r\n\r\n";
					stream.Write(Encoding.ASCII.GetBytes(head));
					if (body != null) stream.Write(body);
				}
			}
		});
		thread.IsBackground = true;
		thread.Start();
		return ((IPEndPoint)listener.LocalEndpoint).Port;
	}
}
