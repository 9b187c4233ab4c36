/*
 * Event payload that pairs a delegate id with a nameplate layout id string.
 */
namespace SolnoRia.Processor.Processors.Events
{
    public class DelegateNameplateLayoutUpdated
    {
        public int DelegateId { get; set; }
        public string NameplateLayoutId { get; set; }
    }
}
