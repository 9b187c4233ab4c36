// Stand-in for Microsoft.Owin: the middleware base class, the per-request context, request and response
// (over System.Net.HttpListener, which the self-host uses).
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Text;
using System.Threading.Tasks;

namespace Microsoft.Owin
{
    public abstract class OwinMiddleware
    {
        protected OwinMiddleware(OwinMiddleware next)
        {
            Next = next;
        }

        protected OwinMiddleware Next { get; set; }

        public abstract Task Invoke(IOwinContext context);
    }

    public interface IOwinContext
    {
        IOwinRequest Request { get; }
        IOwinResponse Response { get; }
        IDictionary<string, object> Environment { get; }
        T Get<T>(string key);
        IOwinContext Set<T>(string key, T value);
    }

    public interface IOwinRequest
    {
        string Method { get; }
        Uri Uri { get; }
        string Scheme { get; }
        string Host { get; }
        string PathBase { get; set; }
        string Path { get; set; }
        string QueryString { get; }
        NameValueCollection Headers { get; }
        Stream Body { get; }
        bool HasBody { get; }
        string RemoteIpAddress { get; }
    }

    public interface IOwinResponse
    {
        int StatusCode { get; set; }
        string ReasonPhrase { get; set; }
        string ContentType { get; set; }
        long? ContentLength { get; set; }
        NameValueCollection Headers { get; }
        Stream Body { get; }
        Task WriteAsync(byte[] data);
        Task WriteAsync(string text);
    }

    /// <summary>The context of one HttpListener request; the listener context is in the environment under its type name.</summary>
    public class OwinContext : IOwinContext
    {
        public OwinContext(HttpListenerContext listenerContext)
        {
            // Only the listener context goes into the environment; the library's environment also
            // holds the owin.* request and response keys, which are absent here.
            Environment = new Dictionary<string, object> { { typeof(HttpListenerContext).FullName, listenerContext } };
            Request = new OwinRequest(listenerContext.Request);
            Response = new OwinResponse(listenerContext.Response);
        }

        public IOwinRequest Request { get; }
        public IOwinResponse Response { get; }
        public IDictionary<string, object> Environment { get; }

        public T Get<T>(string key) => Environment.TryGetValue(key, out var value) ? (T)value : default(T);

        public IOwinContext Set<T>(string key, T value)
        {
            Environment[key] = value;
            return this;
        }
    }

    public class OwinRequest : IOwinRequest
    {
        private readonly HttpListenerRequest _request;

        public OwinRequest(HttpListenerRequest request)
        {
            _request = request;
            PathBase = "";
            Path = request.Url.AbsolutePath;
        }

        public string Method => _request.HttpMethod;
        public Uri Uri => _request.Url;
        public string Scheme => _request.Url.Scheme;
        public string Host => _request.Url.Authority;
        public string PathBase { get; set; }
        public string Path { get; set; }
        public string QueryString => _request.Url.Query.TrimStart('?');
        public NameValueCollection Headers => _request.Headers;
        public Stream Body => _request.InputStream;
        public bool HasBody => _request.HasEntityBody;
        public string RemoteIpAddress => _request.RemoteEndPoint?.Address.ToString();
    }

    public class OwinResponse : IOwinResponse
    {
        private readonly HttpListenerResponse _response;

        public OwinResponse(HttpListenerResponse response)
        {
            _response = response;
        }

        public int StatusCode { get => _response.StatusCode; set => _response.StatusCode = value; }
        public string ReasonPhrase { get => _response.StatusDescription; set => _response.StatusDescription = value; }
        public string ContentType { get => _response.ContentType; set => _response.ContentType = value; }

        public long? ContentLength
        {
            get => _response.ContentLength64;
            // Setting null leaves the length as it was here, whereas the library removes the
            // Content-Length header.
            set { if (value.HasValue) _response.ContentLength64 = value.Value; }
        }

        public NameValueCollection Headers => _response.Headers;
        public Stream Body => _response.OutputStream;

        public Task WriteAsync(byte[] data) => Body.WriteAsync(data, 0, data.Length);

        public Task WriteAsync(string text) => WriteAsync(Encoding.UTF8.GetBytes(text));
    }
}
