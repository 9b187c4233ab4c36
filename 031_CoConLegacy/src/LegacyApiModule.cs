/*
 * Self-hosts an OWIN Web API on port 8890 with CORS open to any origin and a proxy message
 * handler. Start stores the application context before opening the host, because the startup
 * delegate resolves WebApiProxyHandler from that context's container. Stop disposes the host
 * handle, so it needs Start to have run first.
 */
using System;
using System.Web.Http;
using Autofac;
using CoCon.Framework;
using Microsoft.Owin.Cors;
using Microsoft.Owin.Hosting;
using Owin;

namespace CoCon.Legacy
{
    /// <summary>
    /// The Legacy Api module.
    /// </summary>
    public class LegacyApiModule : ModuleBase
    {

        private IDisposable _apiHost;
        private IApplicationContext Context { get; set; }

        /// <summary>
        /// Gets the port.
        /// </summary>
        public override int Port
        {
            get { return 8890; }
        }

        protected override void Load(ContainerBuilder builder)
        {
            builder.RegisterType<WebApiProxyHandler>();
            builder.RegisterModule<LegacyApiHandlerModel>();
        }

        public override void Start(IApplicationContext context)
        {
            Context = context;

            HostWebApi();
        }

        private void HostWebApi()
        {
            // The * host accepts requests for any host name on the port; the returned handle is
            // what Stop disposes.
            _apiHost = WebApp.Start(string.Format("http://*:{0}", Port), app =>
                                                                        {
                                                                            var config = new HttpConfiguration();
                                                                            // As a message handler, the proxy runs on every
                                                                            // request ahead of controller routing.
                                                                            config.MessageHandlers.Add(Context.Container.Resolve<WebApiProxyHandler>());
                                                                            app.UseCors(CorsOptions.AllowAll);
                                                                            app.UseWebApi(config);
                                                                        });
        }

        public override void Stop()
        {
            _apiHost.Dispose();
        }
    }
}
