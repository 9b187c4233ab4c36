// Stand-in for Nancy 1.x: request, response, context and status codes.
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Nancy.Conventions;

namespace Nancy
{
    /// <summary>
    /// Only these codes are named here, while Nancy's HttpStatusCode names the other standard codes
    /// too. Other numbers still pass through the int conversion of Response.
    /// </summary>
    public enum HttpStatusCode
    {
        OK = 200,
        Created = 201,
        NoContent = 204,
        MovedPermanently = 301,
        NotModified = 304,
        BadRequest = 400,
        Unauthorized = 401,
        Forbidden = 403,
        NotFound = 404,
        MethodNotAllowed = 405,
        InternalServerError = 500,
    }

    public class Request
    {
        public Request(string method, string path)
        {
            Method = method;
            Path = string.IsNullOrEmpty(path) ? "/" : path;
        }

        public string Method { get; }
        public string Path { get; }
    }

    public class Response
    {
        public HttpStatusCode StatusCode { get; set; } = HttpStatusCode.OK;
        public string ContentType { get; set; } = "text/html";
        public IDictionary<string, string> Headers { get; } = new Dictionary<string, string>();
        public Action<Stream> Contents { get; set; } = s => { };

        public static implicit operator Response(HttpStatusCode statusCode) => new Response { StatusCode = statusCode };

        public static implicit operator Response(int statusCode) => new Response { StatusCode = (HttpStatusCode)statusCode };

        public static implicit operator Response(string contents) => new Response
        {
            Contents = s => { var bytes = Encoding.UTF8.GetBytes(contents); s.Write(bytes, 0, bytes.Length); }
        };
    }

    public class NancyContext
    {
        public Request Request { get; set; }
        public Response Response { get; set; }
        public NancyConventions Conventions { get; set; }

        /// <summary>The folder views and static content are found under.</summary>
        public string RootPath { get; set; }
    }
}
