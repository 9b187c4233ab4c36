/*
 * A unit record that ties a unit's Id and Name to its status and its assigned DelegateId.
 */
namespace ServerShared.UniCosPlugin
{
    public class UnicosUnitData
    {
        public int Id { get; set; }

        public string Name { get; set; }

        public UnicosUnitStatus Status { get; set; }

        public int DelegateId { get; set; }
    }
}
