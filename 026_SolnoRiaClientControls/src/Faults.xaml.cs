/*
 * Shows the view model's fault list and offers two clean-up actions: removing faults whose State
 * is Resolved, or removing every fault. The control is its own DataContext, so its XAML binds
 * through the ViewModel property. Both button handlers change ViewModel.Faults directly.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using SolnoRia.ClientFramework;

namespace SolnoRia.ClientControls
{
    using SolnoRia.ClientFramework.Service;
    /// <summary>
    /// Interaction logic for Faults.xaml
    /// </summary>
    public partial class Faults : UserControl
    {
        public ClientViewModel ViewModel
        {
            get { return (ClientViewModel)GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }

        public static readonly DependencyProperty ViewModelProperty =
            DependencyProperty.Register("ViewModel", typeof(ClientViewModel), typeof(Faults));

        /// <summary>
        /// Detaches before attaching, so repeated calls leave ViewModel_CultureChanged subscribed
        /// once rather than several times.
        /// </summary>
        private static void OnViewModelPropertyChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            var Info = d as Faults;
            if (Info != null && Info.ViewModel != null)
            {
                Info.ViewModel.CultureChanged -= Info.ViewModel_CultureChanged;
                Info.ViewModel.CultureChanged += Info.ViewModel_CultureChanged;
            }
        }

        public Faults()
        {
            InitializeComponent();

            // Set after InitializeComponent, making the control itself the binding source for its
            // XAML.
            DataContext = this;
        }

        private void ViewModel_CultureChanged(string culture)
        {
        }

        private string getFaultDescription()
        {
            return "";
        }

        private void btnRemoveResolvedProblems_Click(object sender, RoutedEventArgs e)
        {
            // ToList takes a snapshot of the matching faults first, because the loop removes from
            // the same collection the query reads.
            foreach (Fault f in ViewModel.Faults.Where(x => x.State == FaultState.Resolved).ToList())
            {
                ViewModel.Faults.Remove(f);
            }

        }

        private void btnRemoveAllProblems_Click(object sender, RoutedEventArgs e)
        {
            // Faults are removed one at a time from a snapshot, not while enumerating the live
            // collection.
            foreach (Fault f in ViewModel.Faults.ToList())
            {
                ViewModel.Faults.Remove(f);
            }
        }
    }
}
