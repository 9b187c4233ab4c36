using System.Windows;
using System.Windows.Controls;
using Authority = SolnoRia.DataAccess.Authority;

namespace SolnoRia.ClientControls.PrintPages
{
    using SolnoRia.ClientFramework.Service;
    /// <summary>
    /// Interaction logic for AuthorityItem.xaml
    /// </summary>
    public partial class AuthorityItem : UserControl
    {
        public Authority Authority
        {
            get { return (Authority)GetValue(AuthorityProperty); }
            set { SetValue(AuthorityProperty, value); }
        }

        // Using a DependencyProperty as the backing store for Authority.  This enables animation, styling, binding, etc...
        public static readonly DependencyProperty AuthorityProperty =
            DependencyProperty.Register("Authority", typeof(Authority), typeof(AuthorityItem), new PropertyMetadata(null));

        /// <summary>
        /// Sets the property before InitializeComponent, so the control's bindings see the
        /// authority as soon as they are created. Null is accepted and leaves the item blank.
        /// </summary>
        public AuthorityItem(Authority au)
        {
            Authority = au;
            this.InitializeComponent();
            // The DataContext is the authority itself, not the control. Bindings in the markup
            // resolve against authority members directly.
            this.DataContext = Authority;
        }
    }
}
