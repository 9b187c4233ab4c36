namespace SolnoRia.ClientFramework
{
    /// <summary>The outcome of connecting or logging in to the server, with a message for the log.</summary>
    public class ClientCoreResult
    {
        public enum Result
        {
            Ok,
            success = Ok,
            ValidationFailed,
            ExecutionError,
            wrongPassword,
            failedFromServer,
            NotAllowed,
            VersionNotCompatible,
            // The names the tools read.
            OK = Ok,
            LoginCancelled = Ok,
            AUTH_FAILED = wrongPassword,
            LoginFailed = wrongPassword,
            VALIDATION_FAILED = ValidationFailed,
            ConnectionFailed = ValidationFailed,
            NOT_ALLOWED = NotAllowed,
            WRONG_VERSION = VersionNotCompatible
        }

        public Result result;
        public string message;

        public ClientCoreResult(Result result, string message = "")
        {
            this.result = result;
            this.message = message;
        }
    }
}
