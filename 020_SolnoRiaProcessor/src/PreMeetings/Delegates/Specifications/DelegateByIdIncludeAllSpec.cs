/*
 * Query specification that selects the user whose Id equals the given id. It eager-loads that
 * user's groups, custom field, authorities given and received, picture data, fingerprints and
 * optional fields, so callers receive the delegate together with all of this related data.
 */
using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;

namespace SolnoRia.Processor.PreMeetings.Delegates.Specifications
{
    public class DelegateByIdIncludeAllSpec : Specification<User>
    {
        public DelegateByIdIncludeAllSpec(int id) : base(@delegate => @delegate.Id == id)
        {
            AddInclude(@delegate => @delegate.Groups);
            AddInclude(@delegate => @delegate.CustomUserField);
            AddInclude(@delegate => @delegate.AuthorityGivens);
            AddInclude(@delegate => @delegate.AuthorityReceives);
            AddInclude(@delegate => @delegate.PictureData);
            AddInclude(@delegate => @delegate.Fingerprints);
            AddInclude(@delegate => @delegate.OptionalFields);
        }
    }
}
