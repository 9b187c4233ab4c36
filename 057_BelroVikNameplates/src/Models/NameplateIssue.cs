namespace BelroVik.Nameplates.Models
{
    /// <summary>
    /// Contains details about a nameplate.
    /// </summary>
    public class NameplateIssue
    {
        /// <summary>
        /// Per delegate, records which side of the sign had content that did not fit.
        /// </summary>
        public string DelegateId { get; set; }

        public bool IsBackSideContentFit { get; set; }

        public bool IsFrontSideContentFit { get; set; }
    }
}
