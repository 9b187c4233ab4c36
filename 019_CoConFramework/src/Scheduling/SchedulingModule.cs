/*
 * Provides one Quartz scheduler that builds its jobs through the Autofac container, so jobs can
 * take constructor dependencies. Start installs that factory and then starts the scheduler. Stop
 * shuts the scheduler down.
 */
using System;
using Autofac;
using Quartz;
using Quartz.Impl;
using Quartz.Simpl;

namespace CoCon.Framework.Scheduling
{
    public class AutofacJobFactory : SimpleJobFactory
    {
        private readonly IContainer _container;

        public AutofacJobFactory(IContainer container)
        {
            _container = container;
        }

        public override IJob NewJob(Quartz.Spi.TriggerFiredBundle bundle, IScheduler scheduler)
        {
            try
            {
                // Resolved from the root container, so the job's registration decides whether each
                // firing gets a new instance or a shared one.
                var job = (IJob)_container.Resolve(bundle.JobDetail.JobType);
                return job;
            }
            catch (Exception e)
            {
                // Resolution errors are wrapped with the job key, so the scheduler reports which
                // job failed.
                var se = new SchedulerException($"Problem while instantiating job '{bundle.JobDetail.Key}' from the AutofacJobFactory.", e);
                throw se;
            }
        }
    }

    public class SchedulingModule : ModuleBase
    {
        private IScheduler _scheduler;


        protected override void Load(ContainerBuilder builder)
        {
            // .Result blocks until the factory returns the scheduler, and the single instance is
            // shared with modules that schedule jobs.
            builder.Register(context => new StdSchedulerFactory().GetScheduler().Result).As<IScheduler>().SingleInstance();
        }

        public override void Start(IApplicationContext context)
        {
            _scheduler = context.Container.Resolve<IScheduler>();
            _scheduler.JobFactory = new AutofacJobFactory(context.Container);
            _scheduler.Start();
        }

        public override void Stop()
        {
            _scheduler.Shutdown();
        }
    }
}
