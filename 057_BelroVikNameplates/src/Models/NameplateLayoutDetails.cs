/*
 * Describes a stored nameplate layout: its Id, name, layout type, and separate front and back side
 * definitions.
 */
namespace BelroVik.Nameplates.Models
{
    public class NameplateLayoutDetails
    {
        public string Id { get; set; }

        public string Name { get; set; }

        public NameplateLayoutType Type { get; set; }

        public NameplateLayoutSide FrontSide { get; set; }

        public NameplateLayoutSide BackSide { get; set; }
    }
}
