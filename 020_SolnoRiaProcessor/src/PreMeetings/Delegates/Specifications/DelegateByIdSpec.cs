/*
 * Query specification that matches the user with the given id and loads none of its related data.
 */
using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;

namespace SolnoRia.Processor.PreMeetings.Delegates.Specifications
{
    public class DelegateByIdSpec :Specification<User>
    {
        public DelegateByIdSpec(int delegateId) : base(d => d.Id == delegateId)
        {
        }
    }
}
