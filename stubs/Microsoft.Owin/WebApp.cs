// Stand-in for Microsoft.Owin.Hosting and Microsoft.Owin.Host.HttpListener: WebApp.Start opens an HttpListener
// on the URL and runs each request through the pipeline the startup builds; disposing the result stops it.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.Owin.Builder;
using Owin;

namespace Microsoft.Owin.Hosting
{
    public static class WebApp
    {
        /// <summary>Creates TStartup and calls its Configuration(IAppBuilder) method, as the startup convention says.</summary>
        public static IDisposable Start<TStartup>(string url)
        {
            var startup = Activator.CreateInstance<TStartup>();
            var configuration = typeof(TStartup).GetMethod("Configuration", new[] { typeof(IAppBuilder) })
                ?? throw new MissingMethodException(typeof(TStartup).FullName, "Configuration");
            return Start(url, app => configuration.Invoke(startup, new object[] { app }));
        }

        /// <summary>
        /// A listener that cannot start (port taken, no rights) fails with a TargetInvocationException whose
        /// inner exception is the HttpListenerException.
        /// </summary>
        public static IDisposable Start(string url, Action<IAppBuilder> startup)
        {
            var disposing = new CancellationTokenSource();
            var app = new AppBuilder();
            // Only host.OnAppDisposing is set. The library's host also fills other host and server
            // properties, so a startup that reads them finds nothing here.
            app.Properties["host.OnAppDisposing"] = disposing.Token;
            startup(app);
            return new HttpListenerServer(url, (OwinMiddleware)app.Build(typeof(OwinMiddleware)), disposing);
        }
    }

    internal sealed class HttpListenerServer : IDisposable
    {
        private readonly HttpListener _listener = new HttpListener();
        private readonly OwinMiddleware _pipeline;
        private readonly CancellationTokenSource _disposing;

        public HttpListenerServer(string url, OwinMiddleware pipeline, CancellationTokenSource disposing)
        {
            _pipeline = pipeline;
            _disposing = disposing;
            _listener.Prefixes.Add(url.EndsWith("/") ? url : url + "/");
            try
            {
                _listener.Start();
            }
            catch (Exception e) when (e is HttpListenerException || e is SocketException)
            {
                _listener.Close();
                throw new TargetInvocationException(e as HttpListenerException
                    ?? new HttpListenerException(((SocketException)e).ErrorCode, e.Message));
            }
            Task.Run(AcceptLoop);
        }

        private async Task AcceptLoop()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext listenerContext;
                try
                {
                    listenerContext = await _listener.GetContextAsync();
                }
                catch (Exception) when (!_listener.IsListening)
                {
                    return;
                }
                catch (HttpListenerException)
                {
                    continue;
                }
                var _ = Task.Run(() => Handle(listenerContext));
            }
        }

        private async Task Handle(HttpListenerContext listenerContext)
        {
            try
            {
                await _pipeline.Invoke(new OwinContext(listenerContext));
            }
            catch (Exception e)
            {
                System.Diagnostics.Trace.TraceError(e.ToString());
                try { listenerContext.Response.StatusCode = 500; } catch (InvalidOperationException) { }
            }
            finally
            {
                try { listenerContext.Response.Close(); } catch (Exception) { }
            }
        }

        public void Dispose()
        {
            if (!_listener.IsListening)
                return;
            _listener.Stop();
            _listener.Close();
            _disposing.Cancel();
        }
    }
}

namespace Microsoft.Owin.Builder
{
    /// <summary>Collects the middleware in order; Build chains them, ending in a 404 for requests nothing answered.</summary>
    public class AppBuilder : IAppBuilder
    {
        private readonly List<Func<OwinMiddleware, OwinMiddleware>> _middleware = new List<Func<OwinMiddleware, OwinMiddleware>>();

        public AppBuilder() : this(new Dictionary<string, object>()) { }

        private AppBuilder(IDictionary<string, object> properties)
        {
            Properties = properties;
        }

        public IDictionary<string, object> Properties { get; }

        public IAppBuilder Use(object middleware, params object[] args)
        {
            // Only Func<OwinMiddleware, OwinMiddleware> factories and OwinMiddleware types are
            // accepted. The library's builder also takes OWIN application delegates and middleware
            // objects and converts between them; here those throw NotSupportedException.
            if (middleware is Func<OwinMiddleware, OwinMiddleware> factory)
                _middleware.Add(factory);
            else if (middleware is Type type && typeof(OwinMiddleware).IsAssignableFrom(type))
                _middleware.Add(next =>
                {
                    var ctorArgs = new object[args.Length + 1];
                    ctorArgs[0] = next;
                    args.CopyTo(ctorArgs, 1);
                    return (OwinMiddleware)Activator.CreateInstance(type, ctorArgs);
                });
            else
                throw new NotSupportedException($"Middleware of type {middleware?.GetType()} is not supported.");
            return this;
        }

        public object Build(Type returnType)
        {
            // Only OwinMiddleware can be built here, whereas the library can also build an OWIN
            // AppFunc and other registered signatures.
            if (returnType != typeof(OwinMiddleware))
                throw new NotSupportedException($"Cannot build a pipeline as {returnType}.");
            OwinMiddleware next = new NotFound();
            for (var i = _middleware.Count - 1; i >= 0; i--)
                next = _middleware[i](next);
            return next;
        }

        public IAppBuilder New() => new AppBuilder(Properties);

        private class NotFound : OwinMiddleware
        {
            public NotFound() : base(null) { }

            public override Task Invoke(IOwinContext context)
            {
                context.Response.StatusCode = 404;
                return Task.CompletedTask;
            }
        }
    }
}
