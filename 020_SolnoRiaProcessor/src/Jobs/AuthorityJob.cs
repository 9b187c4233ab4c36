/*
 * A Quartz job that reads a DataDealer from its JobDataMap under the key "dealer" and runs its
 * authority check. DisallowConcurrentExecution stops runs of this job from overlapping. Any
 * exception is logged rather than rethrown, and the job then reports completion.
 */
using NLog;
using Quartz;
using System;
using System.Threading.Tasks;

namespace SolnoRia.Processor.Jobs
{
    [DisallowConcurrentExecution]
    public class AuthorityJob : IJob
    {
        private readonly Logger _logger = LogManager.GetCurrentClassLogger();

        public Task Execute(IJobExecutionContext context)
        {
            try
            {
                _logger.Trace("run autority job");
                // A missing or wrongly typed entry gives null here, and the ?. call below then
                // skips the check.
                var dealer = context.JobDetail.JobDataMap.Get("dealer") as DataDealer;
                dealer?.AuthorityManager.AuthorityChecking();
            }
            catch (Exception ex)
            {
                _logger.Error(ex);
            }
            return Task.FromResult(0);
        }
    }
}
