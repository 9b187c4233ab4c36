using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;

namespace SolnoRia.Processor.PreMeetings.Delegates.Specifications
{
    /// <summary>
    /// One delegate by id, with its groups.
    /// </summary>
    public class DelegateByIdIncludeGroupSpec : Specification<User>
    {
        public DelegateByIdIncludeGroupSpec(int id) : base(@delegate => @delegate.Id == id)
        {
            AddInclude(@delegate => @delegate.Groups);
        }
    }
}
