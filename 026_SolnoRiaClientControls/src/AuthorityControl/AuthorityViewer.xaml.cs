/*
 * Ribbon window whose handlers act on a shared ClientViewModel. Viewing and removing both use
 * ViewModel.Authority.SelectedAuthority. Viewing opens a modal AuthorityDetail, and removing calls
 * ViewModel.Delegate.DeleteAuthorityPass. Creating opens a modal NewAuthorityWT that gets the same
 * view model.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using SolnoRia.ClientFramework;
using Fluent;

namespace SolnoRia.ClientControls.AuthorityControl
{
    using SolnoRia.ClientFramework.Service;
    /// <summary>
    /// Interaction logic for AuthorityViewer.xaml
    /// </summary>
    public partial class AuthorityViewer : RibbonWindow
    {
        public ClientViewModel ViewModel { get; set; }

        public AuthorityViewer(ClientViewModel viewModel)
        {
            ViewModel = viewModel;
            InitializeComponent();
            // DataContext is the window itself, not the view model, so XAML bindings reach data
            // through the ViewModel property.
            this.DataContext = this;
        }

        private void Close_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void ViewDetail_Click(object sender, RoutedEventArgs e)
        {
            // With nothing selected, the click does nothing; the remove handler follows the same
            // rule.
            if (ViewModel.Authority.SelectedAuthority != null)
            {
                AuthorityDetail ad = new AuthorityDetail(ViewModel.Authority.SelectedAuthority);
                // ShowDialog blocks this handler until the detail window closes.
                ad.ShowDialog();
            }
        }

        private void CreateAuthoirty_Click(object sender, RoutedEventArgs e)
        {
            NewAuthorityWT authorityWT = new NewAuthorityWT(ViewModel);
            authorityWT.ShowDialog();
        }

        private void RemoveAuthority_Click(object sender, RoutedEventArgs e)
        {
            if (ViewModel.Authority.SelectedAuthority != null)
            {
                ViewModel.Delegate.DeleteAuthorityPass(ViewModel.Authority.SelectedAuthority);
            }
        }
    }
}
