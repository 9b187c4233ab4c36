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
            failedFromServer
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
