namespace CoConServiceApiClient.Model
{
    /// <summary>
    /// The room service's DelegatePictureData (016_CoConMeeting).
    /// </summary>
    public class DelegatePictureData
    {
        public string DelegateId { get; set; }

        public string DelegatePictureSourceId { get; set; }
    }
}
