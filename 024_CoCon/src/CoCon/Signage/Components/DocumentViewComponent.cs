using CoCon.Signage.Models;

namespace CoCon.Signage.Components
{
    /// <summary>
    /// Signage component for an DocumentView.
    /// </summary>
    public class DocumentViewComponent : SignageComponent
    {
        /// <summary>
        /// Constructor for DocumentView component.
        /// </summary>
        public DocumentViewComponent()
        {
            // This Name identifies the component; this component declares no configurable
            // properties.
            Name = "DocumentView";
        }
    }
}
