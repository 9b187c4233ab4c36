namespace SolnoRia.ClientControls
{
    /// <summary>A side panel of the tools' main windows that folds away: an expander.</summary>
    public class SolnoRiaCollapsebar : System.Windows.Controls.Expander
    {
    }
}
