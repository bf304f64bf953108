// Stands in for the game's servers (analytics collector, banner router and its pictures): one HTTP server on loopback, used as the WWW proxy.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Security;
using System.Net.Sockets;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading;

/// <summary>
/// Answers requests for any address (absolute-URI request lines, as a proxy gets them): a form posted to the analytics
/// address is kept as a pocket and answered "OK"; a post to a router's ".../index2.php" is kept and answered with the banner
/// list file; any other request gets the file at the URL's path under the banner list's folder. An https address is
/// reached through a tunnel (CONNECT), where this server answers over TLS with a certificate for that host, issued by
/// its own authority (<see cref="Root"/>).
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
    /// <summary>The authority of the certificates this server answers https addresses with.</summary>
    public readonly X509Certificate2 Root;
    private readonly Dictionary<string, X509Certificate2> certificates = new Dictionary<string, X509Certificate2>();

    public StandInServer(string _analyticsUrl)
    {
        analyticsUrl = _analyticsUrl;
        var request = new CertificateRequest("CN=Stand-in server", ECDsa.Create(ECCurve.NamedCurves.nistP256), HashAlgorithmName.SHA256);
        request.CertificateExtensions.Add(new X509BasicConstraintsExtension(true, false, 0, true));
        Root = request.CreateSelfSigned(DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddYears(1));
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
                catch (System.Security.Authentication.AuthenticationException)
                {
                    // The client did not trust the certificate.
                }
            }
        }
    }

    private void Answer(Stream _stream, string _scheme = "http")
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
        if (request[0] == "CONNECT")
        {
            var established = Encoding.ASCII.GetBytes("HTTP/1.1 200 Connection established\r\n\r\n");
            _stream.Write(established, 0, established.Length);
            using (var tls = new SslStream(_stream))
            {
                tls.AuthenticateAsServer(Certificate(request[1].Split(':')[0]));
                Answer(tls, "https");
            }
            return;
        }
        var url = new Uri(new Uri(_scheme + "://" + headers["host"]), request[1]);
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

    /// <summary>
    /// This host's certificate, issued by <see cref="Root"/>.
    /// </summary>
    private X509Certificate2 Certificate(string _host)
    {
        lock (certificates)
        {
            X509Certificate2 certificate;
            if (certificates.TryGetValue(_host, out certificate))
                return certificate;
            ECDsa key = ECDsa.Create(ECCurve.NamedCurves.nistP256);
            var request = new CertificateRequest("CN=" + _host, key, HashAlgorithmName.SHA256);
            var names = new SubjectAlternativeNameBuilder();
            names.AddDnsName(_host);
            request.CertificateExtensions.Add(names.Build());
            certificate = request.Create(Root, DateTimeOffset.UtcNow.AddDays(-1), DateTimeOffset.UtcNow.AddDays(30), Guid.NewGuid().ToByteArray()).CopyWithPrivateKey(key);
            certificates[_host] = certificate;
            return certificate;
        }
    }

    private static string Unescape(string _text)
    {
        return Uri.UnescapeDataString(_text.Replace('+', ' '));
    }

    private static void Respond(Stream _stream, string _status, byte[] _body)
    {
        var head = Encoding.ASCII.GetBytes("HTTP/1.1 " + _status + "\r\nContent-Length: " + _body.Length + "\r\nConnection: close\r\n\r\n");
        _stream.Write(head, 0, head.Length);
        _stream.Write(_body, 0, _body.Length);
    }
}
