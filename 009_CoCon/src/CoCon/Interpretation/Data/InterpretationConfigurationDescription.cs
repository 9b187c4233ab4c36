/*
 * Configuration summary whose equality and hash depend only on Id, so two instances with Id 3 but
 * different names compare equal and a HashSet keeps one of them.
 */
namespace CoCon.Interpretation.Data
{
    public class InterpretationConfigurationDescription
    {
        public int Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Mic_mode { get; set; }
        public string Booth_mode { get; set; }

        public override bool Equals(object obj)
        {
            // Null or an unrelated type makes the as cast give null, so the result is false.
            var item = obj as InterpretationConfigurationDescription;

            if (item == null)
            {
                return false;
            }

            return this.Id == item.Id;
        }

        public override int GetHashCode()
        {
            return this.Id.GetHashCode();
        }
    }
}
