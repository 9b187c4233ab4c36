using System;

namespace CoConServiceApiClient.Model
{
    /// <summary>
    /// The room service's DefaultSignageLanguageChanged (024_CoCon).
    /// </summary>
    public class DefaultSignageLanguageChanged
    {
        public DateTime? TimeStamp { get; set; }

        public string RoomId { get; set; }

        public string Language { get; set; }
    }
}
