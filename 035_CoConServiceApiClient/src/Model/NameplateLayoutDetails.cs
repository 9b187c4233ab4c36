/*
 * A nameplate layout as it is read, with its Id. Type is a plain string here, unlike
 * NameplateLayoutData's TypeEnum.
 */
namespace CoConServiceApiClient.Model
{
    /// <summary>
    /// The room service's NameplateLayoutDetails (057_BelroVikNameplates).
    /// </summary>
    public class NameplateLayoutDetails
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public string Type { get; set; }

        public object FrontSide { get; set; }

        public object BackSide { get; set; }
    }
}
