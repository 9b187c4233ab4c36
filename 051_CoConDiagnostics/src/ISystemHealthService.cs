/*
 * WCF contract to read recorded health issues, remove all of them or only resolved ones, and list
 * system requirement issues.
 */
using System.Collections.Generic;
using System.ServiceModel;
using CoCon.Diagnostics.Models;
using CoCon.Framework.SystemRequirement;

namespace CoCon.Diagnostics;

[ServiceContract]
public interface ISystemHealthService
{
    [OperationContract]
    ICollection<HealthIssue> GetHealthIssues();

    [OperationContract]
    void Clear(bool resolvedOnly);

    [OperationContract]
    ICollection<SystemRequirementIssue> GetSystemRequirementIssues();
}
