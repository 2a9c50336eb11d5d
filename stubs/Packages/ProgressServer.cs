// Stand-in for the game's own progress server (InsertEF2016.php, UpdateEF2016.php,
// DownloadEF2016.php): a small HTTP server on loopback that keeps each DeviceID's GameProgress
// string. Insert keeps what it already holds for a device (answering "DeviceIDExist"), Update
// replaces it, Download answers it back as it was sent ("Key/Value/" pairs). Started by the host
// (StandIn.Host.StartProgressServer), never by the game's code.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading.Tasks;

namespace StandIn
{
    public sealed class ProgressServer : IDisposable
    {
        readonly TcpListener listener;
        public readonly ConcurrentDictionary<string, string> Progress = new ConcurrentDictionary<string, string>();
        public int Port { get; }

        // Port 0 takes a free one.
        public ProgressServer(int port = 0)
        {
            listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Port = ((IPEndPoint)listener.LocalEndpoint).Port;
            Task.Run(Serve);
        }

        async Task Serve()
        {
            while (true)
            {
                TcpClient client;
                try { client = await listener.AcceptTcpClientAsync(); } catch (Exception) { return; }
                _ = Task.Run(() => Handle(client));
            }
        }

        void Handle(TcpClient client)
        {
            using (client)
            using (var stream = client.GetStream())
            {
                try
                {
                    var reader = new StreamReader(stream, Encoding.ASCII);
                    var path = (reader.ReadLine() ?? "").Split(' ').ElementAtOrDefault(1) ?? "";
                    int length = 0;
                    for (string line; !string.IsNullOrEmpty(line = reader.ReadLine());)
                        if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)) length = int.Parse(line.Substring(15).Trim());
                    var body = new char[length];
                    for (int read = 0; read < length;) { int n = reader.Read(body, read, length - read); if (n <= 0) break; read += n; }
                    var (status, text) = Answer(path, Form(new string(body)));
                    var bytes = Encoding.UTF8.GetBytes(text);
                    var head = Encoding.ASCII.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: text/plain\r\nContent-Length: " + bytes.Length + "\r\nConnection: close\r\n\r\n");
                    stream.Write(head, 0, head.Length);
                    stream.Write(bytes, 0, bytes.Length);
                }
                catch (IOException) { }
            }
        }

        static Dictionary<string, string> Form(string body)
        {
            var form = new Dictionary<string, string>();
            foreach (var pair in body.Split('&', StringSplitOptions.RemoveEmptyEntries))
            {
                var kv = pair.Split('=', 2);
                form[WebUtility.UrlDecode(kv[0])] = kv.Length > 1 ? WebUtility.UrlDecode(kv[1]) : "";
            }
            return form;
        }

        (string, string) Answer(string path, Dictionary<string, string> form)
        {
            if (!form.TryGetValue("DeviceID", out var id) || id == "") return ("400 Bad Request", "");
            form.TryGetValue("GameProgress", out var progress);
            switch (path)
            {
                case "/InsertEF2016.php": return ("200 OK", Progress.TryAdd(id, progress ?? "") ? "Inserted" : "DeviceIDExist");
                case "/UpdateEF2016.php": Progress[id] = progress ?? ""; return ("200 OK", "Updated");
                case "/DownloadEF2016.php": return ("200 OK", Progress.TryGetValue(id, out var held) ? held : "");
                default: return ("404 Not Found", "");
            }
        }

        public void Dispose() { listener.Stop(); }
    }
}
