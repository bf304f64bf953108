// Stands in for UnityEngine.WWW: a real HTTP GET, or POST of a form, through HttpClient (and Host.Proxy when set).
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Net.Security;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    /// <summary>
    /// The request runs in the background. It is never done in the frame that made it; from the next frame on, isDone
    /// waits for the answer (at most the 10 s timeout), as a fast network would have brought it by then.
    /// </summary>
    public class WWW
    {
        static readonly Dictionary<string, HttpClient> clients = new Dictionary<string, HttpClient>();
        readonly int frame;
        readonly Task task;
        byte[] m_Bytes = new byte[0];
        string m_Error;

        /// <summary>A GET of the address.</summary>
        public WWW(string url) : this(url, null) { }

        public WWW(string url, WWWForm form)
        {
            frame = Time.frameCount;
            HttpClient client = Client(Host.Proxy);
            task = Task.Run(() =>
            {
                try
                {
                    HttpResponseMessage r = form == null ? client.GetAsync(url).Result : client.PostAsync(url, new FormUrlEncodedContent(form.fields)).Result;
                    m_Bytes = r.Content.ReadAsByteArrayAsync().Result;
                    if (!r.IsSuccessStatusCode)
                        m_Error = (int)r.StatusCode + " " + r.ReasonPhrase;
                }
                catch (Exception e)
                {
                    m_Error = e.GetBaseException().Message;
                }
            });
        }

        public bool isDone { get { return Time.frameCount > frame && task.Wait(TimeSpan.FromSeconds(15)); } }
        /// <summary>Null unless the request failed (no answer, or an HTTP error status such as "404 Not Found").</summary>
        public string error { get { return isDone ? m_Error : null; } }
        public string text { get { return isDone ? Encoding.UTF8.GetString(m_Bytes) : string.Empty; } }
        public byte[] bytes { get { return isDone ? m_Bytes : new byte[0]; } }

        /// <summary>
        /// A certificate the system trusts, or one that Host.TrustedRoot issued; the host name is checked either way.
        /// </summary>
        static bool Trusted(HttpRequestMessage _request, X509Certificate2 _certificate, X509Chain _chain, SslPolicyErrors _errors)
        {
            if (_errors == SslPolicyErrors.None)
                return true;
            if (Host.TrustedRoot == null || _errors != SslPolicyErrors.RemoteCertificateChainErrors)
                return false;
            _chain.ChainPolicy.TrustMode = X509ChainTrustMode.CustomRootTrust;
            _chain.ChainPolicy.CustomTrustStore.Add(Host.TrustedRoot);
            _chain.ChainPolicy.RevocationMode = X509RevocationMode.NoCheck;
            return _chain.Build(_certificate);
        }

        static HttpClient Client(string _proxy)
        {
            HttpClient c;
            if (clients.TryGetValue(_proxy ?? string.Empty, out c))
                return c;
            HttpClientHandler h = new HttpClientHandler();
            h.UseProxy = _proxy != null;
            if (_proxy != null)
                h.Proxy = new WebProxy(_proxy);
            h.ServerCertificateCustomValidationCallback = Trusted;
            c = new HttpClient(h);
            c.Timeout = TimeSpan.FromSeconds(10);
            clients[_proxy ?? string.Empty] = c;
            return c;
        }
    }
}
