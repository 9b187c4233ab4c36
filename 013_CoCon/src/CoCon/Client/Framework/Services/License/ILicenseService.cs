namespace CoCon.Client.Framework.Services.License
{
    [System.CodeDom.Compiler.GeneratedCode("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContract(ConfigurationName = "Services.License.ILicenseService")]
    public interface ILicenseService
    {
        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/ILicenseService/ValidateLicense", ReplyAction = "http://tempuri.org/ILicenseService/ValidateLicenseResponse")]
        bool ValidateLicense(LicenseModule moduleName);

        [System.ServiceModel.OperationContract(Action = "http://tempuri.org/ILicenseService/ValidateLicense", ReplyAction = "http://tempuri.org/ILicenseService/ValidateLicenseResponse")]
        System.Threading.Tasks.Task<bool> ValidateLicenseAsync(LicenseModule moduleName);
    }
}
