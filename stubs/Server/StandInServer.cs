// Stands in for the game's servers (analytics collector, banner router and its pictures): one HTTP server on loopback, used as the WWW proxy.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

/// <summary>
/// Answers requests for any address (absolute-URI request lines, as a proxy gets them): a form posted to the analytics
/// address is kept as a pocket and answered "OK"; a post to a router's ".../index2.php" is kept and answered with the banner
/// list file; any other request gets the file at the URL's path under the banner list's folder.
/// </summary>
public class StandInServer : IDisposable
{
    private readonly TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
    private readonly string analyticsUrl;

    /// <summary>The tab-separated banner list the router answers; the pictures are the files beside it.</summary>
    public string BannerListPath;
    /// <summary>The form fields of each analytics pocket posted, in order.</summary>
    public readonly List<Dictionary<string, string>> Pockets = new List<Dictionary<string, string>>();
    /// <summary>The form fields of each router request, in order.</summary>
    public readonly List<Dictionary<string, string>> RouterPosts = new List<Dictionary<string, string>>();

    /// <summary>This server as a proxy address, "http://127.0.0.1:port/".</summary>
    public string Address { get; private set; }

    public StandInServer(string _analyticsUrl)
    {
        analyticsUrl = _analyticsUrl;
        listener.Start();
        Address = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port + "/";
        new Thread(Listen) { IsBackground = true }.Start();
    }

    public void Dispose()
    {
        listener.Stop();
    }

    private void Listen()
    {
        while (true)
        {
            TcpClient client;
            try
            {
                client = listener.AcceptTcpClient();
            }
            catch (SocketException)
            {
                return;
            }
            using (client)
            {
                try
                {
                    Answer(client.GetStream());
                }
                catch (IOException)
                {
                    // The client went away mid-request.
                }
            }
        }
    }

    private void Answer(NetworkStream _stream)
    {
        var head = new StringBuilder();
        while (!head.ToString().EndsWith("\r\n\r\n"))
        {
            int b = _stream.ReadByte();
            if (b < 0)
                return;
            head.Append((char)b);
        }
        string[] lines = head.ToString().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
        string[] request = lines[0].Split(' ');
        var headers = lines.Skip(1).Select(l => l.Split(new[] { ':' }, 2)).ToDictionary(h => h[0].Trim().ToLower(), h => h[1].Trim());
        var url = new Uri(new Uri("http://" + headers["host"]), request[1]);
        var body = new byte[headers.ContainsKey("content-length") ? int.Parse(headers["content-length"]) : 0];
        for (int read = 0; read < body.Length; )
            read += _stream.Read(body, read, body.Length - read);
        var form = Encoding.UTF8.GetString(body).Split(new[] { '&' }, StringSplitOptions.RemoveEmptyEntries).Select(p => p.Split(new[] { '=' }, 2))
            .ToDictionary(p => Unescape(p[0]), p => p.Length > 1 ? Unescape(p[1]) : string.Empty);

        // What reaches the game's servers, as their logs would show it (the long items header left out).
        Console.WriteLine("server: " + request[0] + " " + url + " " + string.Join(" ", form.Where(f => f.Key != "IT").Select(f => f.Key + "=" + f.Value)));
        if (request[0] == "POST" && url.AbsoluteUri == analyticsUrl)
        {
            lock (Pockets)
                Pockets.Add(form);
            Respond(_stream, "200 OK", Encoding.UTF8.GetBytes("OK"));
            return;
        }
        bool router = url.AbsolutePath.EndsWith("/index2.php");
        if (router)
            lock (RouterPosts)
                RouterPosts.Add(form);
        string file = router || BannerListPath == null ? BannerListPath
            : Path.Combine(Path.GetDirectoryName(BannerListPath), Uri.UnescapeDataString(url.AbsolutePath.TrimStart('/')));
        if (File.Exists(file))
            Respond(_stream, "200 OK", File.ReadAllBytes(file));
        else
            Respond(_stream, "404 Not Found", Encoding.UTF8.GetBytes("Not found: " + url));
    }

    private static string Unescape(string _text)
    {
        return Uri.UnescapeDataString(_text.Replace('+', ' '));
    }

    private static void Respond(NetworkStream _stream, string _status, byte[] _body)
    {
        var head = Encoding.ASCII.GetBytes("HTTP/1.1 " + _status + "\r\nContent-Length: " + _body.Length + "\r\nConnection: close\r\n\r\n");
        _stream.Write(head, 0, head.Length);
        _stream.Write(_body, 0, _body.Length);
    }
}
