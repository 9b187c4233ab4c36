/*
 * Start-up step that sets up periodic authority checking. It starts a Quartz scheduler and
 * registers the authority job with the processor in its data map. A trigger runs the job every 15
 * minutes, starting at the next quarter hour, and one check also runs immediately. This handler
 * does not call a successor, so the chain ends here.
 */
using System;
using SolnoRia.Processor.Jobs;
using Quartz;
using Quartz.Impl;

namespace SolnoRia.CoCoSServiceInit
{
    public class AuthorityJobHandler : Handler
    {
        public override void HandleRequest(CoCoSServer server)
        {
            // construct a scheduler factory 
            ISchedulerFactory factory = new StdSchedulerFactory();

            // .Result blocks until the scheduler factory's task completes.
            var scheduler = factory.GetScheduler().Result;
            scheduler.Start();

            IJobDetail job = JobBuilder.Create<AuthorityJob>().WithIdentity("authority-check", "authority").Build();
            // The processor reaches the job through its JobDataMap under the key dealer.
            job.JobDataMap.Put("dealer", server.Processor);

            // Fires at the next quarter-hour boundary and every 15 minutes after it, so runs fall
            // on :00, :15, :30 and :45 of each hour.
            ITrigger trigger = TriggerBuilder.Create()
                .StartAt(new DateTimeOffset(GetNextTime()))
                .WithSimpleSchedule(x => x.WithIntervalInMinutes(15).RepeatForever())
                .Build();

            scheduler.ScheduleJob(job, trigger);

            //force first time checking for accuracy of sync
            server.Processor.AuthorityManager.AuthorityChecking();
        }

        /// <summary>
        /// Returns the next quarter hour after now, with seconds dropped. For example, 10:07:30
        /// gives 10:15:00, 10:15:00 gives 10:30:00, and 23:52 adds an hour and gives 00:00 of the
        /// next day. The result has Unspecified kind, which the DateTimeOffset constructor reads as
        /// local time.
        /// </summary>
        private DateTime GetNextTime()
        {
            var now = DateTime.Now;
            switch (now.Minute / 15)
            {
                case 0:
                    return new DateTime(now.Year, now.Month, now.Day, now.Hour, 15,0);
                case 1:
                    return new DateTime(now.Year, now.Month, now.Day, now.Hour, 30, 0);
                case 2:
                    return new DateTime(now.Year, now.Month, now.Day, now.Hour, 45, 0);
                case 3:
                    var nextTime = now.AddHours(1);
                    return new DateTime(nextTime.Year, nextTime.Month, nextTime.Day, nextTime.Hour, 0, 0);
                default:
                    throw new ApplicationException($"Failed to parse time: {now}");
            }
        }
    }
}
