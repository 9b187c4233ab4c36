namespace CoCon.Signage
{
    #region Imports

    using System;
    using System.Linq;
    using System.Threading.Tasks;

    using Common.Logging;

    using LiteDB;

    using Quartz;

    using Framework.Events.Application;

    using Signage.Models;
    using Signage.Events;

    #endregion

    /// <summary>
    /// An expiration job for sessions.
    /// </summary>
    public class ExpireSessionsJob : IJob
    {
        #region Fields

        /// <summary>
        /// The injected signage screen repository.
        /// </summary>
        private readonly ILiteCollection<SignageScreen> _signageScreenRepository;

        /// <summary>
        /// The log service.
        /// </summary>
        private readonly ILog _log;

        /// <summary>
        /// The application event publisher.
        /// </summary>
        private readonly IApplicationEventPublisher _eventPublisher;
        
        #endregion

        #region Constructors and Destructors

        /// <summary>
        /// Initializes a new instance of the <see cref="ExpireSessionsJob"/> class.
        /// </summary>
        /// <param name="signageScreenRepository">
        /// The signage screen repository.
        /// </param>
        /// <param name="log">
        /// The log service.
        /// </param>
        /// <param name="eventPublisher">
        /// The event Publisher.
        /// </param>
        public ExpireSessionsJob(ILiteCollection<SignageScreen> signageScreenRepository, ILog log, IApplicationEventPublisher eventPublisher)
        {
            this._signageScreenRepository = signageScreenRepository;
            this._log = log;
            this._eventPublisher = eventPublisher;
        }

        #endregion

        #region Public Methods and Operators

        /// <summary>
        /// Executes the job.
        /// </summary>
        /// <param name="context">
        /// The context.
        /// </param>
        public Task Execute(IJobExecutionContext context)
        {
            // Each screen is written back on its own, so one failing update does not stop the rest
            // of the pass from expiring their sessions.
            foreach (var screen in this._signageScreenRepository.FindAll().ToList())
            {
                if (screen.Session != null && screen.Session.State != ScreenSessionState.Ended)
                {
                    // A session ends once its last check-in is more than 20 seconds old. For
                    // example, a check-in at 10:00:00 survives a run at 10:00:20 and is expired at
                    // 10:00:21. Both sides use local time, so LastCheckTime must be stored as
                    // local time too.
                    if (DateTime.Now.Subtract(screen.Session.LastCheckTime) > TimeSpan.FromSeconds(20))
                    {
                        try
                        {
                            this._log.Info("Expiring session with id " + screen.Session.Id + " for screen " + screen.Name);
                            // The state is set before the update so the stored screen already
                            // shows the session as ended when listeners get the event.
                            screen.Session.State = ScreenSessionState.Ended;
                            this._signageScreenRepository.Update(screen);
                            // EndedByManager is false because this path is the timeout, not a
                            // manager's action.
                            this._eventPublisher.Publish(new SignageScreenSessionEnded()
                                                             {
                                                                 ScreenId = screen.Id,
                                                                 SessionId = screen.Session.Id,
                                                                 EndedByManager = false
                                                             });
                        }
                        catch (Exception ex)
                        {
                            // Only this screen is skipped; the loop carries on and tries it again
                            // on the next run if it is still open.
                            this._log.Error(ex);
                        }

                    }
                }
            }
            
            // The work runs synchronously, so a finished task is returned.
            return Task.CompletedTask;
        }

        #endregion
    }
}
