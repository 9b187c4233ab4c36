/*
 * Holds a seat's chairman flag and role text; each constructor fills them differently.
 */
namespace UniCosPlugin.Data.Room
{
    using SolnoRia;

    public class UnicosSeatProperty
    {
        public UnicosSeatProperty()
        {
        }
        
        public UnicosSeatProperty(SeatRoleType role)
        {
            // Role is the enum name lowercased, so Chairman becomes "chairman"; the bool
            // constructor leaves Role null.
            this.Role = role.ToString().ToLower();
            this.Chairman = (role == SeatRoleType.Chairman);
        }

        public UnicosSeatProperty(bool isChairman)
        {
            this.Chairman = isChairman;
        }

        public bool Chairman { get; set; }
        public string Role { get; set; }
    }
}
