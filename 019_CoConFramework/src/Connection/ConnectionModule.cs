/*
 * Registers the connection services and starts them. Start connects the single ConnectionErsModule
 * and then schedules KeepAliveJob every 10 seconds for as long as the scheduler runs. The job
 * sends a life check only while both the module and the client report connected, and it logs any
 * failure without rethrowing it.
 */
using Autofac;
using Autofac.Builder;
using Quartz;

namespace CoCon.Framework.Connection
{
    public class ConnectionModule : ModuleBase
    {
        private ConnectionErsModule _connectionErsModule;

        protected override void Load(ContainerBuilder builder)
        {
            // Both are single instances, so the module and the job share one client.
            builder.RegisterType<ErsClient>().As<IErsClient>().SingleInstance();

            builder.RegisterType<ConnectionErsModule>().SingleInstance();           
            // Registered so that a container-backed job factory can build the job with its
            // constructor arguments.
            builder.RegisterType<KeepAliveJob>();
        }

        public override void Start(IApplicationContext context)
        {
            _connectionErsModule = context.Container.Resolve<ConnectionErsModule>();
            _connectionErsModule.Connect();

            var scheduler = context.Container.Resolve<IScheduler>();
            var job = JobBuilder.Create<KeepAliveJob>()
                .WithIdentity("keep-alive", "connection")
                .Build();

            var trigger = TriggerBuilder.Create()
                .WithSimpleSchedule(x => x.WithIntervalInSeconds(10).RepeatForever())
                .StartNow()
                .Build();

            scheduler.ScheduleJob(job, trigger);                     
        }

        public override void Stop()
        {
            _connectionErsModule.Disconnect();
        }

        public override void Resume()
        {
            // Closes the socket while reconnection stays enabled, so the client reopens and
            // repeats the handshake.
            _connectionErsModule.Reconnect();            
        }
    }

    /// <summary>
    /// Quartz does not start this job while a previous run is still going, so a slow life check is
    /// not overlapped.
    /// </summary>
    [DisallowConcurrentExecution]
    public class KeepAliveJob : IJob
    {
        private readonly ConnectionErsModule _module;
        private readonly IErsClient _client;
        private readonly Common.Logging.ILog _log;

        public KeepAliveJob(ConnectionErsModule module, IErsClient client, Common.Logging.ILog log)
        {
            _module = module;
            _client = client;
            _log = log;
        }

        public async System.Threading.Tasks.Task Execute(IJobExecutionContext context)
        {
            // The client can be open while the module's handshake is still pending, so both flags
            // are checked.
            if (_module.IsConnected && _client.IsConnected)
            {
                try
                {
                    await _module.LifeCheck();
                }
                catch (System.Exception ex)
                {
                    _log.Error(ex);
                }
            }
        }
    }
}
