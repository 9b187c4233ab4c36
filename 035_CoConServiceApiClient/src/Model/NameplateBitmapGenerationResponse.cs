namespace CoConServiceApiClient.Model
{
    /// <summary>
    /// The room service's NameplateBitmapGenerationResponse (057_BelroVikNameplates).
    /// </summary>
    public class NameplateBitmapGenerationResponse
    {
        public string BitmapResourceId { get; set; }

        public bool? IsContentFit { get; set; }
    }
}
