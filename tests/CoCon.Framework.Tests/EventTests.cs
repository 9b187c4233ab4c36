/*
 * Tests the application event publisher and the web module's notification routes. Subscribers
 * registered for a base type such as ApplicationEvent receive every derived event, while those
 * registered for Opened receive only Opened. IApplicationEventHandler components registered in the
 * container, here ClosedCounter, are called as well. The web test starts a full Application with
 * the web, events and notification modules and calls a versioned ping controller. It then checks
 * that the notification route serves the last published Opened event only once one has been
 * published.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Runtime.Serialization;
using System.Threading;
using System.Threading.Tasks;
using System.Web.Http;
using Autofac;
using CoCon.Framework.Configuration;
using CoCon.Framework.Events;
using CoCon.Framework.Events.Application;
using CoCon.Framework.Logging;
using CoCon.Framework.SystemRequirement;
using CoCon.Framework.Tests.Events;
using CoCon.Framework.Web;
using CoCon.Notification;
using Microsoft.Web.Http;
using Newtonsoft.Json.Linq;
using Xunit;

namespace CoCon.Framework.Tests.Events
{
    /// <summary>
    /// Room is the only data member, and the notification route's JSON carries it as "room".
    /// </summary>
    [DataContract]
    public class Opened : ApplicationEvent
    {
        [DataMember]
        public string Room { get; set; }
    }

    public class Closed : ApplicationEvent
    {
    }

    /// <summary>
    /// Registered as a single instance in HandlerModule, so the count read through the container is
    /// the one the publisher's calls increased.
    /// </summary>
    public class ClosedCounter : IApplicationEventHandler<Closed>
    {
        public int Count { get; private set; }

        public Task Handle(Closed message)
        {
            Count++;
            return Task.CompletedTask;
        }
    }
}

namespace CoCon.Framework.Tests
{
    public class EventTests : IDisposable
    {
        public void Dispose() => TestApplication.DeleteDatabases();

        [Fact]
        public async Task Publish_DeliversToSubscribersOfTheEventsTypeOrABaseTypeAndToHandlerComponents()
        {
            var app = TestApplication.Create(new ConfigurationModule(), new LoggingModule(), new EventsModule(), new HandlerModule());
            var publisher = app.Container.Resolve<IApplicationEventPublisher>();
            var all = new List<ApplicationEvent>();
            var opened = new List<Opened>();
            // The base-type subscriber must receive all three events, and the Opened subscriber
            // only the first.
            publisher.Subscribe<ApplicationEvent>((e, token) => { all.Add(e); return Task.CompletedTask; });
            publisher.Subscribe<Opened>((e, token) => { opened.Add(e); return Task.CompletedTask; });

            await publisher.Publish(new Opened { Room = "1" });
            await publisher.Publish(new Closed());
            await publisher.Publish(new Closed());

            Assert.Equal(3, all.Count);
            Assert.Equal("1", Assert.Single(opened).Room);
            // Two Closed events were published, so the handler component must have counted two.
            Assert.Equal(2, app.Container.Resolve<ClosedCounter>().Count);
        }

        [Fact]
        public async Task WebModule_AnswersVersionedRoutesAndTheLastEventOfEachKind()
        {
            var app = TestApplication.Create(new ConfigurationModule(), new LoggingModule(), new WebModule(), new EventsModule(),
                new NotificationModule(), new HandlerModule());
            app.Start();
            try
            {
                using (var client = new HttpClient { BaseAddress = new Uri("http://127.0.0.1:19000/") })
                {
                    Assert.Equal("pong", JToken.Parse(await client.GetStringAsync("api/v2/ping")).Value<string>());
                    // Before any Opened event has been published, the last-event route answers 404
                    // Not Found.
                    Assert.Equal(HttpStatusCode.NotFound, (await client.GetAsync("api/v2/notification/events/tests/opened")).StatusCode);

                    await app.Container.Resolve<IApplicationEventPublisher>().Publish(new Opened { Room = "7" });
                    var opened = JObject.Parse(await client.GetStringAsync("api/v2/notification/events/tests/opened"));

                    Assert.Equal("7", opened.Value<string>("room"));
                }
            }
            finally
            {
                // Stop runs even when an assertion fails, so the next test can start an
                // application on the same configured web address.
                app.Stop();
            }
        }

        private class HandlerModule : ModuleBase
        {
            protected override void Load(ContainerBuilder builder)
            {
                // ClosedCounter is a single instance, so its count persists across publishes and
                // can be read back afterwards.
                builder.RegisterType<ClosedCounter>().SingleInstance();
                builder.RegisterType<SystemRequirementAssist>().SingleInstance();
                builder.RegisterType<PingController>();
            }
        }
    }

    /// <summary>
    /// The apiVersion route constraint fills the version segment, so ApiVersion 2.0 serves this
    /// controller at api/v2/ping.
    /// </summary>
    [ApiVersion("2.0")]
    [RoutePrefix("api/v{version:apiVersion}/ping")]
    public class PingController : ApiController
    {
        [HttpGet]
        [Route("")]
        public string Ping() => "pong";
    }
}
