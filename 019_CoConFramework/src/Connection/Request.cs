using System;

namespace CoCon.Framework.Connection
{
    /// <summary>
    /// Shape of a request carrying the name of the reply it expects. Two requests are equal when
    /// all their values are, so a pending request is found by value.
    /// </summary>
    public class Request
    {
        public string Module { get; set; }
        public string Name { get; set; }
        public string ResponseName { get; set; }
        public object Data { get; set; }
        /// <summary>
        /// When the request was made; of the pending requests waiting for the same reply, the
        /// oldest gets it.
        /// </summary>
        public DateTime Timestamp { get; set; } = DateTime.UtcNow;
        /// <summary>
        /// How long the reply is awaited.
        /// </summary>
        public TimeSpan Timeout { get; set; }

        public override bool Equals(object obj)
        {
            var other = obj as Request;
            return other != null && Module == other.Module && Name == other.Name && ResponseName == other.ResponseName
                   && Equals(Data, other.Data) && Timestamp == other.Timestamp;
        }

        public override int GetHashCode()
        {
            return (Module + "/" + Name + "/" + ResponseName).GetHashCode() ^ Timestamp.GetHashCode();
        }
    }

}
