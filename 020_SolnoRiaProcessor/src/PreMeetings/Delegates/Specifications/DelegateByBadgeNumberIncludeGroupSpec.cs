using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;

namespace SolnoRia.Processor.PreMeetings.Delegates.Specifications
{
    /// <summary>
    /// The delegate holding a badge number, with its groups.
    /// </summary>
    public class DelegateByBadgeNumberIncludeGroupSpec : Specification<User>
    {
        public DelegateByBadgeNumberIncludeGroupSpec(string badgeNumber) : base(@delegate => @delegate.BadgeNumber == badgeNumber)
        {
            AddInclude(@delegate => @delegate.Groups);
        }
    }
}
