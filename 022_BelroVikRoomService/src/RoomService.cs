using BelroVik.AudioRouting;
using BelroVik.Authorities;
using BelroVik.Delegates;
using BelroVik.Discussion;
using BelroVik.Diagnostics;
using BelroVik.Framework.Configuration;
using BelroVik.Framework.Connection;
using BelroVik.Framework.Database;
using BelroVik.Framework.Events;
using BelroVik.Framework.Logging;
using BelroVik.Framework.Scheduling;
using BelroVik.Framework.Web;
using BelroVik.License;
using BelroVik.Notification;
using BelroVik.Interpretation;
using BelroVik.Legacy;
using BelroVik.Nameplates;
using BelroVik.Meeting;
using BelroVik.Recording;
using BelroVik.Resources;
using BelroVik.RoomManagement;
using BelroVik.Signage;
using BelroVik.StandbyScreen;
using BelroVik.Video;
using BelroVik.Voting;
using BelroVik.Synoptic;

namespace BelroVik.RoomService
{
    /// <summary>
    /// The whole server as one Windows service, with every feature module hosted in a single
    /// application that Topshelf starts, stops, suspends and resumes.
    /// </summary>
    public class RoomService : Framework.Application
    {
        /// <summary>
        /// Modules are passed in dependency order: configuration, domain, logging and licensing
        /// come first, then the infrastructure modules such as web, scheduling, events and
        /// connection, then the feature modules. If the base class initialises them in this order,
        /// moving a module ahead of one it depends on could break startup.
        /// </summary>
        public RoomService() : base(
            new ConfigurationModule(),
            new DomainModule(),
            new LoggingModule(),
            new LicensingModule(),
            new WebModule(),
            new SchedulingModule(),
            new EventsModule(),
            new NotificationModule(),
            new ResourcesModule(),
            new LegacyModule(),
            new DiagnosticsModule(),
            new ConnectionModule(),
            new LegacyApiModule(),
            new SynopticModule(),
            new DiscussionModule(),
            new AudioRoutingModule(),
            new InterpretationModule(),
            new DelegatesModule(),
            new NameplatesModule(),
            new RoomManagementModule(),
            new MeetingModule(),
            new VotingModule(),
            new SignageModule(),
            new StandbyScreenModule(),
            new RecordingModule(),
            new VideoModule(),
            new AuthorityModule()
        )
        {
        }
    }
}
