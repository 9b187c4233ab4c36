using System;

namespace CoConServiceApiClient.Client
{
    /// <summary>
    /// A call that failed: the HTTP status (0 when no response came) and the body the service
    /// sent.
    /// </summary>
    public class ApiException : Exception
    {
        public ApiException(int errorCode, string message, object errorContent = null) : base(message)
        {
            ErrorCode = errorCode;
            ErrorContent = errorContent;
        }

        public int ErrorCode { get; private set; }

        public object ErrorContent { get; private set; }
    }
}
