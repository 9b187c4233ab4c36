/*
 * Pairs a delegate id with the id of that delegate's picture source.
 */
namespace CoCon.Meeting.Delegates
{
    public class DelegatePictureData
    {
        public string DelegateId { get; set; }
        public string DelegatePictureSourceId { get; set; }
    }
}
