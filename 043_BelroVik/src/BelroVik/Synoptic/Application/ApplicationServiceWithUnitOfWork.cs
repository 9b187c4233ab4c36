/*
 * Base for application services that run each operation as one unit of work. The delegate runs
 * under a lock on the shared unit of work; a normal return commits, and any exception is logged,
 * rolled back and rethrown to the caller.
 */
using Common.Logging;
using System;

namespace BelroVik.Synoptic.Application
{
    public abstract class ApplicationServiceWithUnitOfWork
    {
        private readonly ILog _log;

        protected IUnitOfWork UnitOfWork { get; private set; }

        protected ApplicationServiceWithUnitOfWork(IUnitOfWork unitOfWork, ILog log)
        {
            if (unitOfWork == null)
            {
                throw new ArgumentException();
            }

            UnitOfWork = unitOfWork;
            _log = log;
        }

        protected T InUnitOfWork<T>(Func<T> func)
        {
            // Locking on the unit-of-work instance serializes all calls that share it, so one
            // operation's commit or rollback cannot interleave with another's work.
            lock (UnitOfWork)
            {
                try
                {
                    var result = func();

                    // Commit sits inside the try, so a failing commit is also logged and rolled
                    // back.
                    UnitOfWork.Commit();

                    return result;
                }
                catch (Exception exception)
                {
                    _log.Error(exception);

                    UnitOfWork.Rollback();

                    throw;
                }
            }
        }

        protected void InUnitOfWork(Action action)
        {
            lock (UnitOfWork)
            {
                try
                {
                    action();

                    UnitOfWork.Commit();
                }
                catch (Exception exception)
                {
                    _log.Error(exception);

                    UnitOfWork.Rollback();
                    throw;
                }
            }
        }

    }


}
