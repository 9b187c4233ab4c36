/*
 * Pairs a unit id with a reply message, both set through the constructor and still writable.
 */
namespace UniCosPlugin.Helper
{
    public class UnitEventKeyObject
    {
        public int UnitId { get; set; }

        public string MicReplyMessage { get; set; }

        public UnitEventKeyObject(int unitId, string message)
        {
            this.UnitId = unitId;
            this.MicReplyMessage = message;
        }
    }
}
