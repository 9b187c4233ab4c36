using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;

namespace SolnoRia.Processor.PreMeetings.Delegates.Specifications
{
    /// <summary>
    /// The delegate whose keypad code is the one entered, with its groups.
    /// </summary>
    public class DelegateByKeypadIncludeGroupSpec : Specification<User>
    {
        public DelegateByKeypadIncludeGroupSpec(string code) : base(@delegate => @delegate.NumericKeypadData == code)
        {
            AddInclude(@delegate => @delegate.Groups);
        }
    }
}
