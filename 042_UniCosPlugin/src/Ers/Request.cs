namespace UniCosPlugin.Ers
{
    /// <summary>
    /// Shape of a request carrying the name of the reply it expects.
    /// </summary>
    public class Request
    {
        public string Module { get; set; }
        public string Name { get; set; }
        public string ResponseName { get; set; }
        public object Data { get; set; }
    }

}
