using NLog;
using Quartz;
using System;
using System.Threading.Tasks;

namespace SolnoRia.Processor.Jobs
{
    [DisallowConcurrentExecution]
    public class HealthCheckJob : IJob
    {
        /// <summary>
        /// Logger for exceptions thrown while the job runs.
        /// </summary>
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();

        #region IJob Members

        /// <summary>
        /// Takes a DataDealer from the JobDataMap under "dealer" and calls its room service check;
        /// DisallowConcurrentExecution stops runs from overlapping.
        /// </summary>
        public Task Execute(IJobExecutionContext context)
        {
            try
            {
                var dealer = context.JobDetail.JobDataMap.Get("dealer") as DataDealer;
                // There is no null check here, so a missing dealer throws NullReferenceException,
                // which the catch below logs.
                dealer.RoomServiceManagement.RoomServiceLfc();
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
            // A completed task is returned even after a logged error, so Quartz sees every run as
            // finished.
            return Task.FromResult(0);
        }

        #endregion IJob Members
    }
}
