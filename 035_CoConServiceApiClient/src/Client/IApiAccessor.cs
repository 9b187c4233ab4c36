namespace CoConServiceApiClient.Client
{
    /// <summary>
    /// What every API class of the client holds: the configuration its requests go through and
    /// the factory that turns a failed response into an exception.
    /// </summary>
    public interface IApiAccessor
    {
        Configuration Configuration { get; set; }

        ExceptionFactory ExceptionFactory { get; set; }
    }
}
