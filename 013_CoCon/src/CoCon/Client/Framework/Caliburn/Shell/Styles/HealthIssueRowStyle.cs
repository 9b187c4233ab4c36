/*
 * Picks a grid row style for health issues: unresolved items get UnresolvedStyle, resolved ones
 * ResolvedStyle, both assigned from outside, typically in XAML resources.
 */
using System.Windows;
using System.Windows.Controls;

namespace CoCon.Client.Framework.Caliburn.Shell.Styles
{
    public class HealthIssueRowStyle : StyleSelector
    {
        public override Style SelectStyle(object item, DependencyObject container)
        {
            var issue = item as HealthIssueViewModel;

            if (!issue.IsResolved)
            {
                return UnresolvedStyle;
            }

            return ResolvedStyle;
        }

        public Style UnresolvedStyle { get; set; }
        public Style ResolvedStyle { get; set; }
    }
}
