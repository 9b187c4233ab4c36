/*
 * Hosts the general-settings panel, whose only behavior is switching the UI language. A language
 * picked with the mouse in LanguageComboBox is read from the selected XML element's name attribute
 * and passed to the bound ClientViewModel's SwitchCulture. StartToLoadHomeScreenEvent is then
 * raised. ViewModel must be set before a language is chosen.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using SolnoRia.ClientFramework;

namespace SolnoRia.ClientControls
{
    using SolnoRia.ClientFramework.Service;
    /// <summary>
    /// Interaction logic for CoCosGeneralSettings.xaml
    /// </summary>
    public partial class CoCosGeneralSettings : UserControl
    {
        public delegate void StartToLoadHomeScreenEventHandler();
        public event StartToLoadHomeScreenEventHandler StartToLoadHomeScreenEvent;
        /// <summary>
        /// Does nothing when no handler is attached.
        /// </summary>
        protected void OnStartToLoadHomeScreenEvent()
        {
            if (StartToLoadHomeScreenEvent != null)
            {
                StartToLoadHomeScreenEvent();
            }
        }

        public ClientViewModel ViewModel
        {
            get { return (ClientViewModel) GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }

        public static readonly DependencyProperty ViewModelProperty =
            DependencyProperty.Register("ViewModel", typeof(ClientViewModel), typeof(CoCosGeneralSettings),
                                        new PropertyMetadata(null));

        public bool IsOnlineMode
        {
            get { return (bool)GetValue(IsOnlineModeProperty); }
            set { SetValue(IsOnlineModeProperty, value); }
        }

        public static readonly DependencyProperty IsOnlineModeProperty =
            DependencyProperty.Register("IsOnlineMode", typeof(bool), typeof(CoCosGeneralSettings),
                                        new PropertyMetadata(false));


        public CoCosGeneralSettings()
        {
            // Replaces the registered default of false with a local value of true before the XAML
            // content is built.
            IsOnlineMode = true;
            InitializeComponent();

        }

        private void LanguageComboBox_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // The IsMouseOver check lets only selections made while the pointer is over the combo
            // box switch the culture. Changes from bindings or code made with the pointer
            // elsewhere are ignored, and so is an empty AddedItems.
            if (LanguageComboBox.IsMouseOver && e.AddedItems.Count > 0)
            {
                // The combo box items are XML elements, and the culture name is taken from their
                // name attribute.
                var languageElement = (System.Xml.XmlElement)e.AddedItems[0];
                string cultureName = languageElement.GetAttribute("name");
                ViewModel.SwitchCulture(cultureName);

                // Raised only after SwitchCulture has returned.
                OnStartToLoadHomeScreenEvent();
            }           
            
        }


    }
}
