namespace BelroVik.Nameplates.Models
{
    public enum HorizontalContentAlignment
    {
        Left,

        Center,

        Right
    }

    /// <summary>
    /// Only Template layouts are looked at by the upgrade step.
    /// </summary>
    public enum NameplateLayoutType
    {
        Template,

        Room,

        Meeting,

        Delegate
    }
}
