/*
 * Configures the pipeline WebApp.Start builds: SignalR hubs served under /signalr, with
 * cross-origin requests accepted from any origin.
 */
using Microsoft.AspNet.SignalR;
using Microsoft.Owin.Cors;
using Owin;

namespace CoConSignalRPlugin
{
    public class Startup
    {
        public void Configuration(IAppBuilder app)
        {
            app.Map("/signalr", map =>
            {
                var hubConfiguration = new HubConfiguration();
                map.UseCors(CorsOptions.AllowAll).RunSignalR(hubConfiguration);
            });
        }
    }
}
