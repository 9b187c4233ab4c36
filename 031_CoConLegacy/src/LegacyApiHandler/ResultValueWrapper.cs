namespace CoCon.Legacy.LegacyApiHandler
{
    /// <summary>
    /// A handler's result as the JSON object {"Result": value}.
    /// </summary>
    public class ResultValueWrapper<T>
    {
        public ResultValueWrapper(T result)
        {
            Result = result;
        }

        public T Result { get; }
    }
}
