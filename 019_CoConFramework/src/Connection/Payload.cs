namespace CoCon.Framework.Connection
{
    /// <summary>
    /// Envelope for every message in both directions; data holds the payload, an empty string when
    /// a request needs none. The members are lower-case as they are on the wire.
    /// </summary>
    public class Payload
    {
        public string module { get; set; }
        public string name { get; set; }
        public object data { get; set; }

        public Payload()
        {
        }

        public Payload(string module, string name, object data)
        {
            this.module = module;
            this.name = name;
            this.data = data;
        }
    }
}
