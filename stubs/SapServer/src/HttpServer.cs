// Stand-in for the SAP backend (SAP Web Application Server) so the app runs without SAP: a minimal
// HTTP/1.1 server on 127.0.0.1 that also answers as the HTTP proxy for the app's fixed host names
// (requests then carry absolute URIs such as "POST http://dev-internal.example/mct/EN").
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Vallalor.Babel.Stubs.SapServer
{
    /// <summary>
    /// One parsed HTTP request.
    /// </summary>
    public class HttpRequest
    {
        public string Method;
        public string Target;
        public string Path;
        public string Query;
        public Dictionary<string, string> Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public byte[] Body = new byte[0];

        public string Header(string name)
        {
            string value;
            return Headers.TryGetValue(name, out value) ? value : string.Empty;
        }
    }

    /// <summary>
    /// One HTTP response; the body is sent with Content-Length.
    /// </summary>
    public class HttpResponse
    {
        public int Status = 200;
        public string Reason = "OK";
        public string ContentType = "text/plain; charset=utf-8";
        public Dictionary<string, string> Headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public byte[] Body = new byte[0];

        public static HttpResponse Text(int status, string reason, string text)
        {
            return new HttpResponse { Status = status, Reason = reason, Body = Encoding.UTF8.GetBytes(text) };
        }
    }

    /// <summary>
    /// TcpListener with a keep-alive loop per connection. Each request goes to the handler given to
    /// the constructor; the handler's exceptions become a 500.
    /// </summary>
    public class HttpServer
    {
        private readonly TcpListener listener;
        private readonly Func<HttpRequest, HttpResponse> handler;

        public HttpServer(int port, Func<HttpRequest, HttpResponse> handler)
        {
            this.listener = new TcpListener(IPAddress.Loopback, port);
            this.handler = handler;
        }

        public int Port
        {
            get { return ((IPEndPoint)listener.LocalEndpoint).Port; }
        }

        public void Start()
        {
            listener.Start();
            var thread = new Thread(AcceptLoop) { IsBackground = true, Name = "SapServer-accept" };
            thread.Start();
        }

        public void Stop()
        {
            listener.Stop();
        }

        private void AcceptLoop()
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = listener.AcceptTcpClient();
                }
                catch (Exception)
                {
                    return;
                }
                var thread = new Thread(() => Serve(client)) { IsBackground = true };
                thread.Start();
            }
        }

        private void Serve(TcpClient client)
        {
            using (client)
            {
                try
                {
                    NetworkStream stream = client.GetStream();
                    while (true)
                    {
                        HttpRequest request = ReadRequest(stream);
                        if (request == null)
                        {
                            return;
                        }
                        HttpResponse response;
                        try
                        {
                            response = handler(request);
                        }
                        catch (Exception e)
                        {
                            Console.Error.WriteLine("SapServer: " + e);
                            response = HttpResponse.Text(500, "Internal Server Error", e.Message);
                        }
                        bool close = request.Header("Connection").Equals("close", StringComparison.OrdinalIgnoreCase)
                            || request.Header("Proxy-Connection").Equals("close", StringComparison.OrdinalIgnoreCase);
                        WriteResponse(stream, response, close);
                        if (close)
                        {
                            return;
                        }
                    }
                }
                catch (IOException)
                {
                }
                catch (SocketException)
                {
                }
            }
        }

        private static string ReadLine(Stream stream)
        {
            var bytes = new List<byte>();
            while (true)
            {
                int b = stream.ReadByte();
                if (b < 0)
                {
                    return bytes.Count == 0 ? null : Encoding.ASCII.GetString(bytes.ToArray());
                }
                if (b == '\n')
                {
                    break;
                }
                bytes.Add((byte)b);
            }
            if (bytes.Count > 0 && bytes[bytes.Count - 1] == '\r')
            {
                bytes.RemoveAt(bytes.Count - 1);
            }
            return Encoding.ASCII.GetString(bytes.ToArray());
        }

        private static HttpRequest ReadRequest(Stream stream)
        {
            string line = ReadLine(stream);
            while (line != null && line.Length == 0)
            {
                line = ReadLine(stream);
            }
            if (line == null)
            {
                return null;
            }
            string[] parts = line.Split(' ');
            if (parts.Length < 2)
            {
                return null;
            }
            // The HTTP version in the request line is never read, so an HTTP/1.0 client stays on
            // keep-alive unless it sends Connection: close, whereas HTTP/1.1 closes HTTP/1.0
            // connections by default.
            var request = new HttpRequest { Method = parts[0].ToUpperInvariant(), Target = parts[1] };
            while ((line = ReadLine(stream)) != null && line.Length > 0)
            {
                int colon = line.IndexOf(':');
                if (colon > 0)
                {
                    request.Headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
                }
            }

            // A proxy request names the whole URI; an origin request only the path.
            string target = request.Target;
            if (target.StartsWith("http://", StringComparison.OrdinalIgnoreCase) || target.StartsWith("https://", StringComparison.OrdinalIgnoreCase))
            {
                target = new Uri(target).PathAndQuery;
            }
            int q = target.IndexOf('?');
            request.Path = q < 0 ? target : target.Substring(0, q);
            request.Query = q < 0 ? string.Empty : target.Substring(q + 1);

            if (request.Header("Expect").Equals("100-continue", StringComparison.OrdinalIgnoreCase))
            {
                byte[] cont = Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n");
                stream.Write(cont, 0, cont.Length);
                stream.Flush();
            }

            if (request.Header("Transfer-Encoding").Equals("chunked", StringComparison.OrdinalIgnoreCase))
            {
                var body = new MemoryStream();
                while (true)
                {
                    string size = ReadLine(stream);
                    if (size == null)
                    {
                        break;
                    }
                    int semi = size.IndexOf(';');
                    int n = Convert.ToInt32((semi < 0 ? size : size.Substring(0, semi)).Trim(), 16);
                    if (n == 0)
                    {
                        // Trailer fields after the last chunk are read and dropped rather than
                        // merged into Headers.
                        while ((line = ReadLine(stream)) != null && line.Length > 0)
                        {
                        }
                        break;
                    }
                    body.Write(ReadExactly(stream, n), 0, n);
                    ReadLine(stream);
                }
                request.Body = body.ToArray();
            }
            else
            {
                // A request with neither chunked encoding nor Content-Length gets an empty body.
                string length = request.Header("Content-Length");
                if (length.Length > 0)
                {
                    request.Body = ReadExactly(stream, int.Parse(length));
                }
            }
            return request;
        }

        private static byte[] ReadExactly(Stream stream, int count)
        {
            byte[] buffer = new byte[count];
            int offset = 0;
            while (offset < count)
            {
                int read = stream.Read(buffer, offset, count - offset);
                if (read <= 0)
                {
                    throw new IOException("connection closed while reading the body");
                }
                offset += read;
            }
            return buffer;
        }

        private static void WriteResponse(Stream stream, HttpResponse response, bool close)
        {
            var head = new StringBuilder();
            // Every response is labelled HTTP/1.1 and framed by Content-Length, never chunked.
            head.Append("HTTP/1.1 ").Append(response.Status).Append(' ').Append(response.Reason).Append("\r\n");
            head.Append("Content-Type: ").Append(response.ContentType).Append("\r\n");
            head.Append("Content-Length: ").Append(response.Body.Length).Append("\r\n");
            foreach (var header in response.Headers)
            {
                head.Append(header.Key).Append(": ").Append(header.Value).Append("\r\n");
            }
            head.Append(close ? "Connection: close\r\n" : "Connection: keep-alive\r\n");
            head.Append("\r\n");
            byte[] bytes = Encoding.ASCII.GetBytes(head.ToString());
            stream.Write(bytes, 0, bytes.Length);
            stream.Write(response.Body, 0, response.Body.Length);
            stream.Flush();
        }
    }
}
