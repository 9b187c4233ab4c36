/*
 * Address fields of a delegate, all held as text, street number included.
 */
namespace CoCon.Delegates.V2.Models
{
    public class AddressInfo
    {
        public string Street { get; set; }
        public string StreetNumber { get; set; }
        public string PostalCode { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
    }
}
