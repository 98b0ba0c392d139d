// Stand-in for the ad-configuration server that dataFetchScript asks. It listens on 127.0.0.1
// only and answers GET /getdata/ACCOUNT.php?ID=GAME (also the absolute URL that a client sends to
// a proxy) with the text of DATA_FOLDER/ACCOUNT/GAME.txt, or 404 when there is none.
// Run: dotnet run --project stubs/AdConfigServer -- PORT DATA_FOLDER
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

public static class AdConfigServer
{
	static readonly Regex Route = new Regex(@"^(?:http://[^/]+)?/getdata/([A-Za-z0-9_-]+)\.php\?ID=([A-Za-z0-9_-]+)$");

	public static void Main(string[] args)
	{
		if (args.Length != 2)
		{
			Console.Error.WriteLine("usage: AdConfigServer PORT DATA_FOLDER");
			Environment.Exit(2);
		}
		TcpListener listener = Start(int.Parse(args[0]), args[1]);
		Console.WriteLine("Ad configuration server on 127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + ", data in " + Path.GetFullPath(args[1]));
		Task.Delay(-1).Wait();
	}

	/// <summary>Listens on 127.0.0.1 at the port (0 takes a free one) and answers in the background.</summary>
	public static TcpListener Start(int port, string dataFolder)
	{
		TcpListener listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		Task.Run(async () =>
		{
			while (true)
			{
				TcpClient client = await listener.AcceptTcpClientAsync();
				_ = Task.Run(() => Answer(client, dataFolder));
			}
		});
		return listener;
	}

	static void Answer(TcpClient client, string dataFolder)
	{
		using (client)
		using (NetworkStream stream = client.GetStream())
		{
			StreamReader reader = new StreamReader(stream, Encoding.ASCII);
			string[] request = (reader.ReadLine() ?? "").Split(' ');
			while (!string.IsNullOrEmpty(reader.ReadLine())) { }
			Match m = request.Length == 3 && request[0] == "GET" ? Route.Match(request[1]) : Match.Empty;
			string file = m.Success ? Path.Combine(dataFolder, m.Groups[1].Value, m.Groups[2].Value + ".txt") : null;
			bool found = file != null && File.Exists(file);
			byte[] body = Encoding.UTF8.GetBytes(found ? File.ReadAllText(file).Trim() : "not found");
			string head = (found ? "HTTP/1.1 200 OK" : "HTTP/1.1 404 Not Found") + "\r\nContent-Type: text/plain; charset=utf-8\r\nContent-Length: "
				+ body.Length + "\r\nConnection: close\r\n\r\n";
			byte[] headBytes = Encoding.ASCII.GetBytes(head);
			stream.Write(headBytes, 0, headBytes.Length);
			stream.Write(body, 0, body.Length);
		}
	}
}
