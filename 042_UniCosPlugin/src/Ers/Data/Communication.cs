namespace UniCosPlugin.Ers.Data
{
    /// <summary>
    /// Envelope for every message in both directions; Data holds the payload, an empty string when
    /// a request needs none.
    /// </summary>
    public class Communication
    {
        public string Module { get; set; }
        public string Name { get; set; }
        public object Data { get; set; }

        public Communication()
        {
        }

        public Communication(string module, string name, object data)
        {
            Module = module;
            Name = name;
            Data = data;
        }
    }
}
