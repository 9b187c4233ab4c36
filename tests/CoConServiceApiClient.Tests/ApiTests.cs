/*
 * Declares a meeting-state event in the meeting events namespace so the notification module can
 * record it, and tests the generated API client two ways. The notification test starts a real
 * application on port 19035; the other tests use Service, an HttpListener on a free port that
 * gives one fixed answer and records each request. Assertions then compare the recorded "METHOD
 * path" strings and the JSON bodies the client sent against the routes and property names
 * expected.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using Autofac;
using CoCon.Framework;
using CoCon.Framework.Configuration;
using CoCon.Framework.Events;
using CoCon.Framework.Events.Application;
using CoCon.Framework.Logging;
using CoCon.Framework.Web;
using CoCon.Notification;
using CoConServiceApiClient.Api;
using CoConServiceApiClient.Client;
using CoConServiceApiClient.Model;
using Newtonsoft.Json.Linq;
using Xunit;
using ClientConfiguration = CoConServiceApiClient.Client.Configuration;

namespace CoCon.Meeting.Events
{
    /// <summary>
    /// The notification route answers the state in lower case, so Running reads "running".
    /// </summary>
    public enum MeetingState { Scheduled, Prepared, Running }

    /// <summary>
    /// The meeting module's event as the room service publishes it.
    /// </summary>
    [DataContract]
    public class MeetingStateChanged : CoCon.Framework.Events.Application.ApplicationEvent
    {
        [DataMember]
        public MeetingState State { get; set; }

        [DataMember]
        public string MeetingId { get; set; }
    }
}

namespace CoConServiceApiClient.Tests
{
    public class ApiTests
    {
        [Fact]
        public async Task NotificationApi_ReadsTheLastEventThatTheRoomServicePublished()
        {
            // AutoMapper and NLog keep static state across tests; resetting them lets this
            // application configure both again.
            AutoMapper.Mapper.Reset();
            NLog.LogManager.Configuration = null;
            var app = new Application(new ConfigurationModule(), new LoggingModule(), new WebModule(), new EventsModule(), new NotificationModule(), new RequirementsModule());
            app.Start();
            try
            {
                var api = new NotificationApi(new ClientConfiguration(new ApiClient("http://127.0.0.1:19035")));
                // None yet: the service answers 404, which the default ExceptionFactory throws.
                var error = Assert.Throws<ApiException>(() => api.ApiV2NotificationEventsMeetingMeetingstatechangedGet());
                Assert.Equal(404, error.ErrorCode);

                await app.Container.Resolve<IApplicationEventPublisher>().Publish(
                    new CoCon.Meeting.Events.MeetingStateChanged { MeetingId = "12", State = CoCon.Meeting.Events.MeetingState.Running });
                // After the publish, the route returns the last event of this type with its time
                // stamp.
                var changed = api.ApiV2NotificationEventsMeetingMeetingstatechangedGet();

                Assert.Equal("12", changed.MeetingId);
                Assert.Equal("running", changed.State);
                Assert.NotNull(changed.TimeStamp);
            }
            finally
            {
                app.Stop();
                // Runs in finally so that the test-*.db files the application created are removed
                // even when an assertion fails.
                Array.ForEach(Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory, "test-*.db"), File.Delete);
            }
        }

        [Fact]
        public async Task AuthoritiesApi_ReadsAndWritesAuthoritiesOnTheirRoutes()
        {
            // The type preRegistrationWithBadge is read as TypeEnum.GuestBadge, and the end time,
            // given without a zone, is read as that clock time.
            using (var service = new Service("[{\"id\":\"5\",\"badgeNumber\":\"B7\",\"isTimePeriod\":true,\"type\":\"preRegistrationWithBadge\",\"endTime\":\"2020-01-02T10:00:00\"}]"))
            {
                var api = new AuthoritiesApi(service.Configuration);
                var authority = api.AuthoritiesGetAllActiveAuthorities().Single();
                Assert.Equal(AuthorityInfo.TypeEnum.GuestBadge, authority.Type);
                Assert.Equal(new DateTime(2020, 1, 2, 10, 0, 0), authority.EndTime);

                // "true" answers both the update and the delete.
                service.Answer = "true";
                Assert.True(await api.AuthoritiesUpdateAuthorityAsync("5", new AuthorityData { Type = AuthorityData.TypeEnum.NUMBER_1, IsExpired = true }));
                await api.AuthoritiesDeleteAuthoritiesAsync(new List<string> { "5", "6" });

                Assert.Equal(new[] { "GET /api/v2/authorities", "PUT /api/v2/authorities/5", "DELETE /api/v2/authorities" }, service.Requests.Select(r => r.Item1));
                var sent = JObject.Parse(service.Requests[1].Item2);
                // The client sends PascalCase names, writes NUMBER_1 as "VoteDuplication", and
                // leaves out the unset BadgeNumber.
                Assert.Equal("VoteDuplication", sent.Value<string>("Type"));
                Assert.True(sent.Value<bool>("IsExpired"));
                Assert.Null(sent.Property("BadgeNumber"));
                // The delete sends its ids as a JSON array in the request body.
                Assert.Equal("[\"5\",\"6\"]", service.Requests[2].Item2);
            }
        }

        [Fact]
        public async Task NameplatesAndMeetingsApi_CopyALayoutForADelegateAndPublishIt()
        {
            using (var service = new Service("{\"id\":\"L1\",\"name\":\"Plate\",\"type\":\"template\",\"frontSide\":{\"rows\":[{\"height\":2}]}}"))
            {
                var nameplates = new NameplatesApi(service.Configuration);
                var layout = nameplates.NameplatesGetNameplateLayoutDetails("L1");
                // The copy uses type MeetingUserLayout, which is sent as "Delegate". The read
                // layout has no back side, so BackSide is left out of the body.
                nameplates.NameplatesCreateNameplateLayout(new NameplateLayoutData(layout.Name, NameplateLayoutData.TypeEnum.MeetingUserLayout, layout.FrontSide, layout.BackSide));
                // An empty answer makes Service reply 204, which the publish call reports in its
                // HTTP info.
                service.Answer = "";
                var published = await new MeetingsApi(service.Configuration).MeetingsPublishMeetingDelegateNameplateAsyncWithHttpInfo("3", "44");

                Assert.Equal(204, published.StatusCode);
                Assert.Equal(new[] { "GET /api/v2/nameplates/layouts/L1", "POST /api/v2/nameplates/layouts", "POST /api/v2/meetings/3/delegates/44/nameplate" },
                    service.Requests.Select(r => r.Item1));
                // DeepEquals requires exactly these properties, with no extra ones.
                Assert.True(JToken.DeepEquals(JObject.Parse("{\"Name\":\"Plate\",\"Type\":\"Delegate\",\"FrontSide\":{\"rows\":[{\"height\":2}]}}"),
                    JObject.Parse(service.Requests[1].Item2)));
            }
        }

        /// <summary>
        /// What the framework's start needs from the room service's other modules.
        /// </summary>
        private class RequirementsModule : ModuleBase
        {
            protected override void Load(ContainerBuilder builder)
            {
                // Registered as one shared instance for the application's start.
                builder.RegisterType<CoCon.Framework.SystemRequirement.SystemRequirementAssist>().SingleInstance();
            }
        }

        /// <summary>
        /// Answers every request with Answer (204 when empty) and keeps "METHOD path" and body.
        /// </summary>
        private class Service : IDisposable
        {
            private readonly HttpListener _listener = new HttpListener();

            public Service(string answer)
            {
                Answer = answer;
                // Binding port 0 lets the system choose a free port. The probe is stopped so that
                // HttpListener can bind that port next.
                var probe = new TcpListener(IPAddress.Loopback, 0);
                probe.Start();
                var url = "http://127.0.0.1:" + ((IPEndPoint)probe.LocalEndpoint).Port + "/";
                probe.Stop();
                _listener.Prefixes.Add(url);
                _listener.Start();
                // The base path is given without its trailing slash, so the client's paths
                // starting with /api/v2 join without a double slash.
                Configuration = new ClientConfiguration(new ApiClient(url.TrimEnd('/')));
                // Serves one request at a time on a background task for as long as the listener is
                // listening.
                Task.Run(async () =>
                {
                    while (_listener.IsListening)
                    {
                        var context = await _listener.GetContextAsync();
                        // Each request is recorded before the answer is written, so the entry
                        // already exists when the client's call returns.
                        Requests.Add(Tuple.Create(context.Request.HttpMethod + " " + context.Request.Url.PathAndQuery,
                            new StreamReader(context.Request.InputStream).ReadToEnd()));
                        // An empty Answer gives 204, anything else 200. Disposing the writer
                        // closes the output stream, which completes the response.
                        context.Response.StatusCode = Answer == "" ? 204 : 200;
                        using (var writer = new StreamWriter(context.Response.OutputStream))
                            writer.Write(Answer);
                    }
                });
            }

            public ClientConfiguration Configuration { get; }

            public string Answer { get; set; }

            public List<Tuple<string, string>> Requests { get; } = new List<Tuple<string, string>>();

            public void Dispose() => _listener.Close();
        }
    }
}
