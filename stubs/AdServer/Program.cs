// Stand-in for the house-ad server (BRIDALIAAd's ad-info request). The real server is not here.
// It listens on 127.0.0.1 and is reached as the game's HTTP proxy (HTTP_PROXY=http://127.0.0.1:PORT),
// so the game's own URL goes through unchanged. It answers:
//   .../adinfo.php?...  ->  "<image link>,<store link>"  (both its own)
//   .../pop.png         ->  a blank placeholder image (pop.png beside it)
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

static class AdServer
{
    static void Main(string[] args)
    {
        int port = args.Length > 1 && args[0] == "--port" ? int.Parse(args[1]) : 8099;
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        Console.WriteLine("ad server on 127.0.0.1:" + port);
        while (true)
        {
            using (TcpClient client = listener.AcceptTcpClient())
            using (NetworkStream stream = client.GetStream())
            {
                var reader = new StreamReader(stream, Encoding.ASCII);
                string requestLine = reader.ReadLine() ?? "";
                string line;
                while (!string.IsNullOrEmpty(line = reader.ReadLine())) { }
                string[] parts = requestLine.Split(' ');
                string target = parts.Length > 1 ? parts[1] : "/";
                Console.WriteLine("ad server: " + target);
                byte[] body;
                string type;
                if (target.Contains("adinfo"))
                {
                    body = Encoding.UTF8.GetBytes("http://ads.example/pop.png,https://store.example/house-ad");
                    type = "text/plain";
                }
                else if (target.EndsWith("pop.png"))
                {
                    body = File.ReadAllBytes(Path.Combine(AppContext.BaseDirectory, "pop.png"));
                    type = "image/png";
                }
                else
                {
                    Respond(stream, "404 Not Found", "text/plain", new byte[0]);
                    continue;
                }
                Respond(stream, "200 OK", type, body);
            }
        }
    }

    static void Respond(Stream stream, string status, string type, byte[] body)
    {
        string head = "HTTP/1.1 " + status + "\r\nContent-Type: " + type + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n";
        byte[] h = Encoding.ASCII.GetBytes(head);
        stream.Write(h, 0, h.Length);
        stream.Write(body, 0, body.Length);
    }
}
