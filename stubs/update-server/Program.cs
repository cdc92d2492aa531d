using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace UpdateServer
{
    /// <summary>
    /// Stand-in for the host the designer's Tools > Receive update (DownloadForm) fetches
    /// cydevio/pricelist.xml from. It serves the files of a folder (www beside it, or the second
    /// argument) on 127.0.0.1 and takes requests both as an HTTP proxy (the full URL in the
    /// request line, as WebRequest.DefaultWebProxy sends it when the designer runs with
    /// http_proxy=http://127.0.0.1:port) and as a plain server. Only the path of the URL counts.
    /// Usage: UpdateServer.exe [port] [folder]   (default 8099, www)
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            int port = args.Length > 0 ? int.Parse(args[0]) : 8099;
            string root = Path.GetFullPath(args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "www"));
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("Serving " + root + " on 127.0.0.1:" + port);
            while (true)
            {
                using (TcpClient client = listener.AcceptTcpClient())
                using (NetworkStream stream = client.GetStream())
                {
                    var reader = new StreamReader(stream, Encoding.ASCII);
                    string[] request = (reader.ReadLine() ?? "").Split(' ');
                    while (!string.IsNullOrEmpty(reader.ReadLine())) { }
                    if (request.Length < 2) continue;

                    string path = request[1];
                    if (path.StartsWith("http://")) path = new Uri(path).AbsolutePath;
                    string file = Path.GetFullPath(Path.Combine(root, Uri.UnescapeDataString(path).TrimStart('/')));
                    bool found = file.StartsWith(root) && File.Exists(file);
                    byte[] body = found ? File.ReadAllBytes(file) : Encoding.ASCII.GetBytes("Not found");
                    Console.WriteLine(request[0] + " " + request[1] + (found ? " 200" : " 404"));

                    string head = "HTTP/1.0 " + (found ? "200 OK" : "404 Not Found") + "\r\nContent-Length: " + body.Length + "\r\nConnection: close\r\n\r\n";
                    byte[] headBytes = Encoding.ASCII.GetBytes(head);
                    stream.Write(headBytes, 0, headBytes.Length);
                    stream.Write(body, 0, body.Length);
                }
            }
        }
    }
}
