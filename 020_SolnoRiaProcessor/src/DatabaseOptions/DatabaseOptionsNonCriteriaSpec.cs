/*
 * An empty specification over DataAccess.DatabaseOptions that adds no members of its own.
 */
using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;

namespace SolnoRia.Processor.DatabaseOptions
{
    public class DatabaseOptionsNonCriteriaSpec : Specification<DataAccess.DatabaseOptions>
    {
    }
}
