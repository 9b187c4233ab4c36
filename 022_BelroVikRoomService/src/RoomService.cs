/*
 * Defines the room service as a framework application put together from a fixed list of feature
 * modules, which its constructor hands to CoCon.Framework.Application. Program creates it and
 * drives it through Start, Stop, Suspend and Resume.
 */
using CoCon.AudioRouting;
using CoCon.Authorities;
using CoCon.Delegates;
using CoCon.Discussion;
using CoCon.Diagnostics;
using CoCon.Framework.Configuration;
using CoCon.Framework.Connection;
using CoCon.Framework.Database;
using CoCon.Framework.Events;
using CoCon.Framework.Logging;
using CoCon.Framework.Scheduling;
using CoCon.Framework.Web;
using CoCon.License;
using CoCon.Notification;
using CoCon.Interpretation;
using CoCon.Legacy;
using BelroVik.Nameplates;
using CoCon.Meeting;
using CoCon.Recording;
using CoCon.Resources;
using CoCon.RoomManagement;
using CoCon.Signage;
using CoCon.StandbyScreen;
using CoCon.Video;
using CoCon.Voting;
using BelroVik.Synoptic;

namespace BelroVik.RoomService
{
    public class RoomService : CoCon.Framework.Application
    {
        /// <summary>
        /// Each feature area enters the service only as one module instance created here, so adding
        /// or dropping a feature means editing this argument list; the constructor body is empty,
        /// so no other setup happens in this class.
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
