namespace CoConServiceApiClient.Model
{
    /// <summary>
    /// The room service's NameplateIssue (057_BelroVikNameplates).
    /// </summary>
    public class NameplateIssue
    {
        public string DelegateId { get; set; }

        public bool? IsBackSideContentFit { get; set; }

        public bool? IsFrontSideContentFit { get; set; }
    }
}
