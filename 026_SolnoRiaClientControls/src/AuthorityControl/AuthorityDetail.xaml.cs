/*
 * Shows one Authority record in a Fluent ribbon window. The record is passed to the constructor
 * and held in a dependency property so the XAML can bind to it. Button_Click closes the window.
 */
using System.Windows;
using System.Windows.Controls;
using SolnoRia.ClientFramework;
using Fluent;
using Authority = SolnoRia.DataAccess.Authority;

namespace SolnoRia.ClientControls.AuthorityControl
{
    using SolnoRia.ClientFramework.Service;
    /// <summary>
    /// Interaction logic for AuthorityDetail.xaml
    /// </summary>
    public partial class AuthorityDetail : RibbonWindow
    {

        /// <summary>
        /// Registered in the static constructor with a null default, so Authority reads null until
        /// the instance constructor assigns it.
        /// </summary>
        public static readonly DependencyProperty AuthorityProperty;

        public Authority Authority
        {
            get { return (Authority)GetValue(AuthorityProperty); }
            set { SetValue(AuthorityProperty, value); }
        }

        static AuthorityDetail()
        {
            // Register the AuthorityProperty with the dependency system
            AuthorityProperty = DependencyProperty.Register("Authority", typeof(Authority), typeof(AuthorityDetail), new PropertyMetadata(null));
        }

        public AuthorityDetail(Authority authority)
        {
            // Assigned before InitializeComponent, so the value is already set when the XAML
            // loads.
            Authority = authority;
            InitializeComponent();
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }
    }
}
