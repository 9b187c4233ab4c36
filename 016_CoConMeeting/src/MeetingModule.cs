/*
 * Autofac module that registers the meeting feature's components: a catering order collection, the
 * meeting management service, the controllers and the meeting translator.
 */
using Autofac;
using CoCon.Framework;
using CoCon.Framework.Configuration;

using LiteDB;

using Configuration;
using Common.Logging;
using CoCon.Meeting.Catering;
using CoCon.Meeting.Agenda;
using CoCon.Meeting.Timing;

namespace CoCon.Meeting
{
    public class MeetingModule : ModuleBase
    {
        #region ModuleBase


        protected override void Load(ContainerBuilder builder)
        {
            // The lambda runs on each resolve and opens a new LiteDatabase on the file configured
            // for "Meeting.Repository"; the Shared connection type lets several such instances use
            // that file.
            builder.Register((context => {
                var dbFilePath = context.Resolve<IConfigurationProvider>().GetDatabaseFilePath("Meeting.Repository");
                return new LiteDatabase(new ConnectionString(dbFilePath) { Connection = ConnectionType.Shared }).GetCollection<CateringOrder>("cateringorders");
            }));

            // Single instance, so one service and its event subscription are shared by all
            // consumers.
            builder.RegisterType<MeetingManagementService>()
                .As<IMeetingManagementService>()
                .SingleInstance();

            // Registered without a lifetime, so each resolve gets a new controller.
            builder.RegisterType<MeetingsController>();

            builder.RegisterType<MeetingTimersController>();
            builder.RegisterType<AgendaItemsController>();
            builder.RegisterType<CateringItemsController>();
            builder.RegisterType<CateringController>();

            builder.RegisterType<MeetingTranslator>();

        }

        #endregion
    }
}
