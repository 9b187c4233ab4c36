using System;

namespace CoConServiceApiClient.Model
{
    /// <summary>
    /// The room service's SignageScreenLayoutChanged (024_CoCon).
    /// </summary>
    public class SignageScreenLayoutChanged
    {
        public DateTime? TimeStamp { get; set; }

        public string ScreenId { get; set; }

        public string LayoutId { get; set; }
    }
}
