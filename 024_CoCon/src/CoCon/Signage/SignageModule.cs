/*
 * Sets up the signage feature in an Autofac container. It registers four LiteDB collections that
 * all open the same repository file, a license-checking action filter for each of four Web API
 * controllers, the controllers and their supporting services, and seven database update steps tied
 * to that repository. ConfigureMappings adds one AutoMapper map from stored layout details to
 * layout data. Start needs the built container: it resolves the event handler to subscribe it,
 * then schedules the session-expiry job on the Quartz scheduler.
 */
using System;
using Autofac;
using AutoMapper;
using Autofac.Integration.WebApi;
using CoCon.Framework;
using CoCon.Framework.Configuration;
using CoCon.Framework.UpdateLiteDB;
using CoCon.Signage.UpdateLiteDB;
using LiteDB;

namespace CoCon.Signage
{
    using Framework.Licensing;
    using Models;
    using Quartz;

    public class SignageModule : ModuleBase
    {
        /// <summary>
        /// Passed to each LicenseValidationFilter below, so all four signage controllers are
        /// checked against this one license name.
        /// </summary>
        private const string SignageLicenseName = "SignageApplication";
        /// <summary>
        /// Used both to find the database file path and as the repositoryName of every update step,
        /// so the collections and the updates point at one file.
        /// </summary>
        private const string SignageRepositoryName = "Signage.Repository";

        protected override void Load(ContainerBuilder builder)
        {
            // Each collection registration opens its own LiteDatabase on the same file; the Shared
            // connection type lets these separate instances use that file together. No lifetime is
            // given, so Autofac's default builds a new instance on each resolve.
            builder.Register(context => new LiteDatabase(new ConnectionString(context.Resolve<Configuration.IConfigurationProvider>().GetDatabaseFilePath(SignageRepositoryName)) { Connection = ConnectionType.Shared }).GetCollection<SignageComponent>("signagecomponents"));
            builder.Register(context => new LiteDatabase(new ConnectionString(context.Resolve<Configuration.IConfigurationProvider>().GetDatabaseFilePath(SignageRepositoryName)) { Connection = ConnectionType.Shared }).GetCollection<SignageLayoutDetails>("signagelayouts"));
            builder.Register(context => new LiteDatabase(new ConnectionString(context.Resolve<Configuration.IConfigurationProvider>().GetDatabaseFilePath(SignageRepositoryName)) { Connection = ConnectionType.Shared }).GetCollection<SignageScreen>("signagescreens"));
            builder.Register(context => new LiteDatabase(new ConnectionString(context.Resolve<Configuration.IConfigurationProvider>().GetDatabaseFilePath(SignageRepositoryName)) { Connection = ConnectionType.Shared }).GetCollection<SignageRoom>("signagerooms"));

            // InstancePerRequest binds each filter to the Web API request scope, so a filter is
            // created per request for its controller's actions.
            builder.Register(c => new LicenseValidationFilter(SignageLicenseName, c.Resolve<SolnoRia.ClientFramework.Service.ICoCoSService>())).AsWebApiActionFilterFor<SignageLayoutsController>().InstancePerRequest();
            builder.Register(c => new LicenseValidationFilter(SignageLicenseName, c.Resolve<SolnoRia.ClientFramework.Service.ICoCoSService>())).AsWebApiActionFilterFor<SignageComponentsController>().InstancePerRequest();
            builder.Register(c => new LicenseValidationFilter(SignageLicenseName, c.Resolve<SolnoRia.ClientFramework.Service.ICoCoSService>())).AsWebApiActionFilterFor<SignageScreensController>().InstancePerRequest();
            builder.Register(c => new LicenseValidationFilter(SignageLicenseName, c.Resolve<SolnoRia.ClientFramework.Service.ICoCoSService>())).AsWebApiActionFilterFor<SignageController>().InstancePerRequest();

            // One factory and one event handler serve the whole application; Start subscribes this
            // same handler instance.
            builder.RegisterType<SignageComponentFactory>().SingleInstance();
            builder.RegisterType<SignageEventHandler>().SingleInstance();
            builder.RegisterType<SignageLayoutsController>();
            builder.RegisterType<SignageComponentsController>();
            builder.RegisterType<SignageScreensController>();
            builder.RegisterType<SignageController>();
            builder.RegisterType<ExpireSessionsJob>();

            // All seven steps register as IUpdateLiteDB, so resolving the collection of that
            // interface yields them all. The named parameter fills each constructor's
            // repositoryName, which the step then exposes as Name.
            builder.RegisterType<UpdateLiteDB100>().As<IUpdateLiteDB>().WithParameter("repositoryName", SignageRepositoryName);
            builder.RegisterType<UpdateLiteDB101>().As<IUpdateLiteDB>().WithParameter("repositoryName", SignageRepositoryName);
            builder.RegisterType<UpdateLiteDB102>().As<IUpdateLiteDB>().WithParameter("repositoryName", SignageRepositoryName);
            builder.RegisterType<UpdateLiteDB103>().As<IUpdateLiteDB>().WithParameter("repositoryName", SignageRepositoryName);
            builder.RegisterType<UpdateLiteDB104>().As<IUpdateLiteDB>().WithParameter("repositoryName", SignageRepositoryName);
            builder.RegisterType<UpdateLiteDB105>().As<IUpdateLiteDB>().WithParameter("repositoryName", SignageRepositoryName);
            builder.RegisterType<UpdateLiteDB106>().As<IUpdateLiteDB>().WithParameter("repositoryName", SignageRepositoryName);
        }

        public override void ConfigureMappings(IMapperConfigurationExpression cfg)
        {
            cfg.CreateMap<SignageLayoutDetails, SignageLayoutData>();
        }

        public override void Start(IApplicationContext context)
        {
            context.Container.Resolve<SignageEventHandler>().Subscribe();
            // Schedules ExpireSessionsJob under key "expire-sessions" in group "signage", starting
            // now and repeating every 10 seconds with no end. A second schedule with the same job
            // key would be rejected by Quartz, so Start is meant to run once per scheduler.
            context.Container.Resolve<IScheduler>().ScheduleJob(
                JobBuilder.Create<ExpireSessionsJob>()
                    .WithIdentity("expire-sessions", "signage")
                    .Build(),
                TriggerBuilder.Create()
                    .WithSimpleSchedule(x => x
                        .WithIntervalInSeconds(10)
                        .RepeatForever())
                    .StartNow()
                    .Build());
        }
    }
}
