/*
 * Data holder for a unit id, reply message text, channel selector id and its routing object; no
 * logic.
 */
namespace UniCosPlugin.Helper
{
    using prideren.src.Data.UniCosData;

    public class MicEventKeyObject
    {
        public int UnitId { get; set; }

        public string MicReplyMessage { get; set; }

        public string ChannelSelectorId { get; set; }

        public UnicosChannelSelectorRouting ChannelSelectorRouting { get; set; }
    }
}
