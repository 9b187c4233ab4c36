/*
 * Dialog that shows a voting template's current title and collects a replacement name. The caller
 * reads NewName or IsCanceled once the window has closed. If the window is closed any other way,
 * NewName stays null and IsCanceled stays false.
 */
using SolnoRia.ClientFramework;
using System;
using System.Windows;

namespace SolnoRia.ClientControls
{
    using SolnoRia.ClientFramework.Service;
    /// <summary>
    /// Interaction logic for ChangeTemplateName.xaml
    /// </summary>
    public partial class ChangeTemplateName : Window
    {
        public string NewName { get; set; }

        public bool IsCanceled { get; set; }

        public ChangeTemplateName(VotingTemplate template)
        {
            InitializeComponent();
            currentName.Text = template.Title;
        }

        private void Button_Click(object sender, RoutedEventArgs e)
        {
            // Empty input shows a localized prompt and keeps the dialog open, so NewName is only
            // ever set to a non-empty string.
            if (String.IsNullOrEmpty(NewTitleName.Text))
            {
                CoCosMessageBox.Show(LocalTextHelper.GetLocText("InputName"), "");
                return;
            }
            NewName = NewTitleName.Text;
            this.Close();


        }

        /// <summary>
        /// Cancel leaves NewName untouched and only raises the IsCanceled flag before closing.
        /// </summary>
        private void Button_Click_1(object sender, RoutedEventArgs e)
        {
            IsCanceled = true;
            this.Close();
        }
    }
}
