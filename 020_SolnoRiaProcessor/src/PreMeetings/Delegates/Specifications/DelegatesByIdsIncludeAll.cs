/*
 * Query specification that selects every user whose Id appears in the given list, eager-loading
 * groups, custom field, authorities given and received, and fingerprints. Unlike the
 * single-delegate variant, it skips picture data and optional fields. An empty list matches no
 * user.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SolnoRia.DataAccess;
using SolnoRia.DataAccess.Infrastructure;

namespace SolnoRia.Processor.PreMeetings.Delegates.Specifications
{
    public class DelegatesByIdsIncludeAll : Specification<User>
    {
        public DelegatesByIdsIncludeAll(IEnumerable<int> delegateIds)
            : base(d => delegateIds.Contains(d.Id))
        {
            AddInclude(@delegate => @delegate.Groups);
            AddInclude(@delegate => @delegate.CustomUserField);
            AddInclude(@delegate => @delegate.AuthorityGivens);
            AddInclude(@delegate => @delegate.AuthorityReceives);
            AddInclude(@delegate => @delegate.Fingerprints);
        }
    }
}
