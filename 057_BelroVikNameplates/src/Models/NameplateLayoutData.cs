namespace BelroVik.Nameplates.Models
{
    /// <summary>
    /// A nameplate layout as it is created or replaced; the id comes from the route.
    /// </summary>
    public class NameplateLayoutData
    {
        public string Name { get; set; }

        public NameplateLayoutType Type { get; set; }

        public NameplateLayoutSide FrontSide { get; set; }

        public NameplateLayoutSide BackSide { get; set; }
    }
}
