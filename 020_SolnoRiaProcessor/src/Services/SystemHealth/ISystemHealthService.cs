namespace SolnoRia.Processor.Services.SystemHealth {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName="Services.SystemHealth.ISystemHealthService")]
    public interface ISystemHealthService {
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemHealthService/GetHealthIssues", ReplyAction="http://tempuri.org/ISystemHealthService/GetHealthIssuesResponse")]
        HealthIssue[] GetHealthIssues();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemHealthService/GetHealthIssues", ReplyAction="http://tempuri.org/ISystemHealthService/GetHealthIssuesResponse")]
        System.Threading.Tasks.Task<HealthIssue[]> GetHealthIssuesAsync();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemHealthService/Clear", ReplyAction="http://tempuri.org/ISystemHealthService/ClearResponse")]
        void Clear(bool resolvedOnly);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemHealthService/Clear", ReplyAction="http://tempuri.org/ISystemHealthService/ClearResponse")]
        System.Threading.Tasks.Task ClearAsync(bool resolvedOnly);
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemHealthService/GetSystemRequirementIssues", ReplyAction="http://tempuri.org/ISystemHealthService/GetSystemRequirementIssuesResponse")]
        SystemRequirementIssue[] GetSystemRequirementIssues();
        
        [System.ServiceModel.OperationContractAttribute(Action="http://tempuri.org/ISystemHealthService/GetSystemRequirementIssues", ReplyAction="http://tempuri.org/ISystemHealthService/GetSystemRequirementIssuesResponse")]
        System.Threading.Tasks.Task<SystemRequirementIssue[]> GetSystemRequirementIssuesAsync();
    }
}
