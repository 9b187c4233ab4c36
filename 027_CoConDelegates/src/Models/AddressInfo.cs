namespace CoCon.Delegates.Models
{
    /// <summary>
    /// Address parts as separate strings, the form DelegateData.Address carries.
    /// </summary>
    public class AddressInfo
    {
        public string Street { get; set; }
        public string StreetNumber { get; set; }
        public string PostalCode { get; set; }
        public string City { get; set; }
        public string Country { get; set; }
    }
}
