namespace SolnoRia.ClientFramework
{
    /// <summary>What an editor of a list (conference services, languages) is doing with the selected entry.</summary>
    public enum Manipulation
    {
        None,
        Add,
        Edit
    }
}
