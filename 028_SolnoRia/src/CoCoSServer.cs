/*
 * Hosts the room server: it reads its settings, wires the imported processor, client router and
 * system router to each other, and gates startup on a configuration, database and room check. A
 * caller is expected to call CanStart, which can be cancelled through CancelCheck while it waits
 * for the database, and then Start. Start associates the room, loads the system plugin, schedules
 * a repeating health check and then runs a chain of handlers on a background task. A shared
 * cancellation token links CanStart to the database polling in DoDatabaseCheck, and
 * IsLookingForDatabaseInstance reports that polling through property-change notifications.
 */
using CodeProject.Data;
using SolnoRia.ClientRouter;
using SolnoRia.CoCoSServiceInit;
using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;
using CoCoS.Pluginsystem;
using SolnoRia.Processor;
using SolnoRia.Processor.Jobs;
using SolnoRia.SystemRouter;
using NLog;
using NLog.Config;
using Quartz;
using Quartz.Impl;
using ServerShared;
using ServerShared.Configuration;
using System;
using System.ComponentModel;
using System.ComponentModel.Composition;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Linq;
using License = SolnoRia.Processor.License;

namespace SolnoRia
{
    public class CoCoSServer : INotifyPropertyChanged
    {
        private static readonly Logger logger = LogManager.GetCurrentClassLogger();
        /// <summary>
        /// Shared by every instance; all settings reads and writes below, including the GUID that
        /// CanStart may create, go through this one helper.
        /// </summary>
        static SettingsHelper _settingsHelper = SettingsHelper.GetInstance(SettingsHelper.CONFIGSERVER);

        private bool _isLookingForDatabaseInstance;
        /// <summary>
        /// Replaced on each CanStart call; token is the copy that DoDatabaseCheck polls, so
        /// DoDatabaseCheck run without a prior CanStart polls a default token that is never
        /// cancelled.
        /// </summary>
        private CancellationTokenSource tokenSource;
        private CancellationToken token;

        /// <summary>
        /// These three imports are read in the constructor right after the plugin manager is
        /// obtained, so they must be filled in by then or the constructor throws.
        /// </summary>
        [Import("DataProcessor")]
        public DataDealer Processor { get; set; }

        [Import("ClientRouter")]
        public ClientManager ClientRouter { get; set; }

        [Import("SystemRouter")]
        public SystemManager SystemRouter { get; set; }

        public event PropertyChangedEventHandler PropertyChanged;

        public void RaisePropertyChanged(string propertyName)
        {
            if (PropertyChanged != null)
                PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
        }
        public string RoomName { get; set; }
        public string LiceseState { get; set; }

        public bool NeedToAsk { get; set; }
        public bool AlreadyGetRemoteLicense { get; set; }

        /// <summary>
        /// Stays 0 when the "RoomId(DB)" setting is missing or not an integer.
        /// </summary>
        public int DBRoomId { get; set; }


        /// <summary>
        /// Raises PropertyChanged on every set, even when the value is unchanged; DoDatabaseCheck
        /// sets it true before polling and false after it.
        /// </summary>
        public bool IsLookingForDatabaseInstance
        {
            get
            {
                return _isLookingForDatabaseInstance;
            }
            set
            {
                _isLookingForDatabaseInstance = value;
                RaisePropertyChanged("IsLookingForDatabaseInstance");
            }
        }
        public delegate void OnGetRemoteLicenseHandler();
        public event OnGetRemoteLicenseHandler OnGetRemoteLicense;
        public void OnOnGetRemoteLicense()
        {
            OnGetRemoteLicense?.Invoke();
        }

        public string ServerVersion
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Version.ToString();
            }
        }

        public CoCoSServer()
        {
            logger.Info("CoCon Room Server starting...");

            RoomName = _settingsHelper.GetSetting("ServerName");

            int dbRoomId;
            if (int.TryParse(_settingsHelper.GetSetting("RoomId(DB)"), out dbRoomId))
            {
                DBRoomId = dbRoomId;
            }
            else
            {
                DBRoomId = 0;
            }

            logger.Info("CoCon Room Server Version and Room name: " + ServerVersion + " " + RoomName);

            // Only a null setting triggers the copy; an empty connection string is kept as it is.
            if (_settingsHelper.GetSetting("ConnectionString") == null)
            {
                CoCoSEntitiesHelper entityHelper = new CoCoSEntitiesHelper();
                entityHelper.CopyDefaultConnectionStringToSettings();
            }

            NeedToAsk = true;

            ConfigNlog();

            // The instance is passed in before the imported routers are used, and the constructor
            // relies on them being set once this returns.
            PluginManager pluginManager = PluginManager.GetInstance(this);
            logger.Trace("Found " + SystemRouter.GetNumberOfPlugins() + " plugins");

            foreach (Plugin plugin in SystemRouter.Plugins)
            {
                // The plugin whose name matches the "SystemRouterPluginName" setting is selected;
                // with duplicate names each match is selected in turn, so the last one wins, and
                // with no match nothing is selected.
                if (plugin.Name == _settingsHelper.GetSetting("SystemRouterPluginName"))
                {
                    SystemRouter.SelectSystemPlugin(plugin);
                }
                logger.Trace("Name: " + plugin.Name);
            }


            // Cross-registers the notifier objects so the processor can reach clients and the
            // system, and each router can reach the processor; all four calls need the imports to
            // be set.
            Processor.RegisterNotifyToClientsObject(ClientRouter.GetNotifyToClients());
            Processor.RegisterNotifyToSystemObject(SystemRouter.GetNotifyToSystem());
            SystemRouter.RegisterSystemToProcessorObject(Processor.GetSystemToProcessor());
            ClientRouter.RegisterClientsToProcessorObject(Processor.GetClientsToProcessor());
        }


        private void ConfigNlog()
        {
            // Rules with the "*" pattern follow the server level, and every other rule follows the
            // Unicos level.
            foreach (var lr in LogManager.Configuration.LoggingRules)
            {
                if (lr.LoggerNamePattern.Equals("*"))
                {
                    if (CoconLoggingConfiguration.CurrentServerLoggingLevel
                        == ServerLoggingLevel.Normal)
                    {
                        lr.DisableLoggingForLevels(LogLevel.Trace, LogLevel.Debug);
                    }
                }
                else
                {
                    if (CoconLoggingConfiguration.CurrentUnicosLoggingLevel == UnicosLoggingLevel.Off)
                    {
                        // Disabling the range from Trace up to Off turns off every level for that
                        // rule.
                        lr.DisableLoggingForLevels(LogLevel.Trace, LogLevel.Off);
                    }
                }
            }
            // Without this call, loggers that already exist, such as the static one above, would
            // keep the rules they had before.
            LogManager.ReconfigExistingLoggers();
        }



        /// <summary>
        /// Checks the configuration, the database and the room association before the server can start
        /// </summary>
        /// <returns>execution result</returns>
        public bool CanStart()
        {
            tokenSource = new CancellationTokenSource();
            token = tokenSource.Token;

            // Every failed step returns false without throwing, except a cancelled database wait,
            // which throws OperationCanceledException to the caller.
            if (string.IsNullOrEmpty(_settingsHelper.GetSetting("SystemRouterPluginName")))
            {
                return false;
            }

            //Server must have a GUID
            Guid serverGuid;
            if (_settingsHelper.GetSetting("GUID") == null || !Guid.TryParse(_settingsHelper.GetSetting("GUID"), out serverGuid) || serverGuid == Guid.Empty)
            {
                // A missing, malformed or empty GUID is replaced and stored, yet this call still
                // fails; a later call passes this step with the new GUID.
                _settingsHelper.ChangeSetting("GUID", Guid.NewGuid().ToString());
                return false;
            }

            //try to connect Database
            if (!DoDatabaseCheck())
            {
                _settingsHelper.ChangeSetting("IsDatabaseConfigured", false.ToString());
                return false;
            }

            // The GUID is known to parse here because the check above returned early for any value
            // that would not.
            if (!IsRoomExist(Guid.Parse(_settingsHelper.GetSetting("GUID"))))
            {
                MessageBox.Show("This room server is not associated with a room, the 'Room configuration wizard' will be started");
                return false;
            }
            return true;
        }
        
        public void CancelCheck()
        {
            logger.Trace("Request to cancel the database connection...");
            // The null check covers a call made before CanStart has created the source;
            // DoDatabaseCheck notices the cancel within about one second.
            tokenSource?.Cancel();
        }

        private bool IsRoomExist(Guid roomId)
        {
            // The query only needs to find one room whose ServerGUID matches; the unit of work is
            // disposed once the result is read.
            using (EfUnitOfWork unitOfWork = new EfUnitOfWork())
            {
                return unitOfWork.Context.RoomSet.Any(room => room.ServerGUID == roomId);
            }
        }

        public void Start()
        {
            try
            {
                // Order matters: the room is associated before templates are checked and before
                // the system plugin is loaded.
                Processor.AssociateRoom(Guid.Parse(_settingsHelper.GetSetting("GUID")));
                Processor.Data.CheckBasicVotingTemplate();
                Processor.Data.CheckVotingTemplates();
                Processor.DocumentManager.InitFtpServer();
                SystemRouter.LoadSystemPlugin();

                if (ServiceHelp.IsServiceIsExisted("CoConRoomServer"))
                {
                    ISchedulerFactory schedFact = new StdSchedulerFactory();
                    // The scheduler call blocks on Result until the task completes.
                    IScheduler sched = schedFact.GetScheduler(default(CancellationToken)).Result;
                    sched.Start(default(CancellationToken));
                    IJobDetail job = JobBuilder.Create<HealthCheckJob>()
                        .Build();
                    // The job reaches the processor through its data map under the key "dealer".
                    job.JobDataMap.Put("dealer", Processor);

                    ITrigger trigger = TriggerBuilder.Create()
                       .StartNow()
                       .WithSimpleSchedule(x =>
                       {
                           // Fires immediately and then every 2 seconds until the scheduler stops.
                           x.WithIntervalInSeconds(2).RepeatForever();
                       })
                       .Build();
                    // Tell quartz to schedule the job using our trigger
                    sched.ScheduleJob(job, trigger, default(CancellationToken));
                }
                else
                {
                    MessageBox.Show("CoCon Room service does not exist, Please try to re-install CoCon ! ", 
                                    "CoCon Error", 
                                    MessageBoxButton.OK);
                    // Without the service the process ends here, so ProcessLicense never runs.
                    Process.GetCurrentProcess().Kill();
                }
                // Reached only if every step above succeeded, because any exception jumps to the
                // handler below and skips the license chain.
                ProcessLicense();
            }
            catch (Exception e)
            {
                logger.Error(e, "CoCon Room Server Constructor");
            }
        }

        //ProcessLicense
        private void ProcessLicense()
        {
            // Links the handlers into a chain whose order is set by the SetSuccessor calls: room
            // service, system requirements, ERS connection, plugin connect, database tracker,
            // CoCon API, license, plugin state, time sync, meeting, default tabs, service,
            // authority job.
            RoomServiceHandler validRoomServiceHandler = new RoomServiceHandler();
            SystemRequirementHandler systemRequirementHandler = new SystemRequirementHandler();
            RoomServiceErsConnectionHandler validErsConnectionHandler = new RoomServiceErsConnectionHandler();
            SystemPluginConnectHandler systemPluginConnectHandler = new SystemPluginConnectHandler();
            DatabaseTrackerHandler databaseTrackerHandler = new DatabaseTrackerHandler();
            LicenseHandler validateLicenseHandler = new LicenseHandler();
            CoconApiHandler coconApiHandler = new CoconApiHandler();
            PluginStateHandler pluginStateHandler = new PluginStateHandler();
            SynchronizeSystemTimeHandler synchronizeSystemTimeHandler = new SynchronizeSystemTimeHandler();
            SetMeetingHandler setMeetingHandler = new SetMeetingHandler();
            CoCoSServiceHandler coCoSServiceHandler = new CoCoSServiceHandler();
            ApplyDefaultTabConfigurationsHandler applyDefaultTabConfigurationsHandler = new ApplyDefaultTabConfigurationsHandler();
            AuthorityJobHandler authorityJobHandler = new AuthorityJobHandler();
            validRoomServiceHandler.SetSuccessor(systemRequirementHandler);
            systemRequirementHandler.SetSuccessor(validErsConnectionHandler);
            validErsConnectionHandler.SetSuccessor(systemPluginConnectHandler);
            systemPluginConnectHandler.SetSuccessor(databaseTrackerHandler);
            databaseTrackerHandler.SetSuccessor(coconApiHandler);
            coconApiHandler.SetSuccessor(validateLicenseHandler);
            validateLicenseHandler.SetSuccessor(pluginStateHandler);
            pluginStateHandler.SetSuccessor(synchronizeSystemTimeHandler);
            synchronizeSystemTimeHandler.SetSuccessor(setMeetingHandler);
            setMeetingHandler.SetSuccessor(applyDefaultTabConfigurationsHandler);
            applyDefaultTabConfigurationsHandler.SetSuccessor(coCoSServiceHandler);
            coCoSServiceHandler.SetSuccessor(authorityJobHandler);

            // Subscribed before the chain starts so that an invalid-license result raised during
            // the run is not missed.
            validateLicenseHandler.ShowWizardWithInvalidLicenseEvent += LicenseHandler_ShowWizardWithInvalidLicenseEvent;

            // The chain runs on a worker task, so Start returns without waiting; a failure in any
            // handler is logged and ends that run.
            Task.Factory.StartNew(() =>
            {
                try
                {
                    validRoomServiceHandler.HandleRequest(this);
                }
                catch (Exception e)
                {
                    logger.Error(e, e.Message);
                }
            });
        }


        private void LicenseHandler_ShowWizardWithInvalidLicenseEvent()
        {
            // The event is raised from the worker task, so the window is opened on the UI
            // dispatcher; Invoke blocks the worker until the call returns.
            Application.Current.Dispatcher.Invoke((Action)(() =>
            {
                ((MainWindow)Application.Current.MainWindow).ShowRoomConfiguration(this);
            }));

        }

        public void ShutDown()
        {
            // Shuts down the processor first, then the client router, then the system router.
            Processor.ShutDown();
            ClientRouter.ShutDown();
            SystemRouter.ShutDown();
            logger.Info("CoCon Room Server shutting down...");
        }


        /// <summary>
        /// 获取远程License，用于应对某些情况，比如CU或者CoCon身份更改了，需要获取新的License；
        /// 如果获取成功，则将其转换为为本机的License，供CoCon使用;
        /// </summary>
        /// <param name="ipaddress"></param>
        /// <param name="ipAddress"></param>
        public bool TryGetRemoteLicense(string ipaddress, System.Net.IPAddress ipAddress, LicenseMode licenseMode)
        {
            try
            {
                // The string address is used for the ping and the IPAddress for the retrieval;
                // anything other than "Success" stops the attempt.
                if (License.PingResult(ipaddress) != "Success")
                {
                    return false;
                }
                string licensePath = License.RetrieveLicenseFromCU(ipAddress, SystemRouter.SelectedPlugin);
                if (licensePath != null && File.Exists(licensePath))
                {
                    logger.Info("The license for CU is valid, set the license to CoCon");
                    License.SetNewInstance(licensePath, licenseMode);
                    // The file fetched from the CU is deleted once it has been applied; any
                    // exception along the way yields false.
                    File.Delete(licensePath);
                    return true;
                }
                return false;
            }
            catch (Exception e)
            {
                logger.Error(e, e.Message);
                return false;
            }
        }

        public bool DoDatabaseCheck()
        {
            CoCoSEntitiesHelper entityHelper = new CoCoSEntitiesHelper();
            // Retrying only happens when auto-start is enabled for this executable's path.
            if (Util.IsAutoStartEnabled("CoCon Server", Assembly.GetExecutingAssembly().Location))
            {
                // On auto-start the check keeps retrying an ERROR database state for about two
                // minutes, in 15-second waits, so a database service that starts after this
                // process can still be found. A manual start checks once.
                bool continueRetry = true;
                // With AutoReset false the timer fires once, and its handler clears continueRetry
                // on a timer thread, ending the loop at its next check.
                System.Timers.Timer timer = new System.Timers.Timer
                {
                    Interval = TimeSpan.FromMinutes(2).TotalMilliseconds,
                    AutoReset = false
                };
                timer.Elapsed += (object o, System.Timers.ElapsedEventArgs args) =>
                {
                    continueRetry = false;
                };
                timer.Start();
                IsLookingForDatabaseInstance = true;
                DatabaseState state = entityHelper.CheckIfDatabaseExists();
                // The budget is checked only at the top of the loop, so one more check still runs
                // after a wait in which the timer fired; with a 120-second budget and 15-second
                // waits, that comes to about eight retries after the first check.
                while (continueRetry && state == DatabaseState.ERROR)
                {
                    token.ThrowIfCancellationRequested();
                    int waitSeconds = 15;
                    logger.Trace(string.Format("Database not found, retry after {0} seconds...", waitSeconds));
                    // Sleeping in one-second steps lets a cancel interrupt a 15-second wait within
                    // about a second rather than at its end.
                    for (int i = 0; i < waitSeconds; i++)
                    {
                        Thread.Sleep(TimeSpan.FromSeconds(1));
                        token.ThrowIfCancellationRequested();
                    }
                    logger.Trace("Trying to connect database...");
                    state = entityHelper.CheckIfDatabaseExists();
                }
                // A cancel throws here before the flag is reset, so IsLookingForDatabaseInstance
                // stays true when the check is cancelled.
                token.ThrowIfCancellationRequested();
                IsLookingForDatabaseInstance = false;
                // Any state other than OK, including ERROR after the budget runs out,
                // counts as failure.
                return state == DatabaseState.OK;
            }
            return entityHelper.CheckIfDatabaseExists() == DatabaseState.OK;
        }
    }
}
