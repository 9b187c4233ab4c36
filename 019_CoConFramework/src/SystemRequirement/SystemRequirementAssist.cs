/*
 * Collects issues in insertion order and keeps duplicates. AddIssue appends and ClearIssue empties
 * the list. SystemRequirementIssues returns the same list object, so enumerating it later shows
 * later changes.
 */
using System.Collections.Generic;

namespace CoCon.Framework.SystemRequirement
{
    public class SystemRequirementAssist
    {
        List<SystemRequirementIssue> _systemRequirementIssues;
        public IEnumerable<SystemRequirementIssue>                 SystemRequirementIssues { 
            get { return _systemRequirementIssues; }
        }

        public SystemRequirementAssist()
        {
            _systemRequirementIssues = new List<SystemRequirementIssue>();
        }

        public void AddIssue(SystemRequirementIssue issue)
        {
            _systemRequirementIssues.Add(issue);
        }

        public void ClearIssue()
        {
            _systemRequirementIssues.Clear();
        }
    }
}
