namespace SolnoRia.App.MeetingTool
{
    /// <summary>What the template name dialog does with the name: a new template, a new name, or a copy.</summary>
    public enum TemplateMode
    {
        Add,
        Rename,
        Clone
    }
}
