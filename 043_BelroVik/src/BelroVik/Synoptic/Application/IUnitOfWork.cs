/*
 * Ends a unit of work with Commit after success or Rollback after failure.
 */
namespace BelroVik.Synoptic.Application
{
    public interface IUnitOfWork
    {
        void Commit();

        void Rollback();
    }
}
