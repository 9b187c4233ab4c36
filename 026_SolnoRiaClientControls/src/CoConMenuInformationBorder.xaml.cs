/*
 * Code-behind for a user control that exposes a client view model and the name of the current
 * configuration as dependency properties for its XAML to bind. It contains no logic beyond loading
 * its XAML.
 */
using SolnoRia.ClientFramework;
using System.Windows;
using System.Windows.Controls;

namespace SolnoRia.ClientControls
{
    /// <summary>
    /// Interaction logic for CoConMenuInformationBorder.xaml
    /// </summary>
    public partial class CoConMenuInformationBorder : UserControl
    {
        /// <summary>
        /// Registered without metadata, so it defaults to null and has no change callback.
        /// </summary>
        public static readonly DependencyProperty ViewModelProperty =
            DependencyProperty.Register("ViewModel", typeof(ClientViewModel), typeof(CoConMenuInformationBorder));

        /// <summary>
        /// Null until set. With no change callback, updates reach the UI only through bindings.
        /// </summary>
        public static readonly DependencyProperty CurrentConfigNameProperty =
           DependencyProperty.Register("CurrentConfigName", typeof(string), typeof(CoConMenuInformationBorder), new PropertyMetadata(null));

        public ClientViewModel ViewModel
        {
            get { return (ClientViewModel)GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }

        public string CurrentConfigName 
        { 
            get { return (string)GetValue(CurrentConfigNameProperty); }
            set { SetValue(CurrentConfigNameProperty, value); }
        }

        public CoConMenuInformationBorder()
        {
            this.InitializeComponent();
        }
    }
}
