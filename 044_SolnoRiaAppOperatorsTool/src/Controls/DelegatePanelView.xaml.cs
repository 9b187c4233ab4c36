/*
 * Sets the header text of the speaker list to either the microphones label or the speakers label,
 * depending on whether the default synoptic of the opened meeting's first room contains mic
 * couples. The view model is supplied through a dependency property. The label is resolved through
 * the localization extension when the header text block loads.
 */
using System.Windows;
using SolnoRia.ClientFramework;
using WPFLocalizeExtension.Extensions;

namespace SolnoRia.App.OperatorsTool.Controls
{
    /// <summary>
    /// Interaction logic for DelegatePanelView.xaml
    /// </summary>
    public partial class DelegatePanelView
    {
        /// <summary>
        /// Registered without property metadata, so the value stays null until a binding or caller
        /// assigns a view model.
        /// </summary>
        public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register("ViewModel", typeof(ClientViewModel), typeof(DelegatePanelView));

        /// <summary>
        /// Gets or sets the view model.
        /// </summary>
        /// <value>The view model.</value>
        public ClientViewModel ViewModel
        {
            get { return (ClientViewModel)GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }
        public DelegatePanelView()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fonction pour l'affichage du bon texte dans le header de la liste des orateurs
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void SpeakerListTextBlock_Loaded(object sender, RoutedEventArgs e)
        {
            // Returns early on any missing link from the opened meeting down to the first room's
            // default synoptic, leaving the header text unchanged; only room index zero is ever
            // consulted.
            if (ViewModel.MeetingData.OpenedMeeting == null ||
               ViewModel.MeetingData.OpenedMeeting.MeetingRooms == null ||
               ViewModel.MeetingData.OpenedMeeting.MeetingRooms.Count == 0 ||
               ViewModel.MeetingData.OpenedMeeting.MeetingRooms[0] == null ||
               ViewModel.MeetingData.OpenedMeeting.MeetingRooms[0].DefaultSynoptic == null)
                return;

            string text_data;
            // For example, a synoptic with mic couples gives the Microphones label, and one
            // without them gives the Speakers label.
            if (ViewModel.MeetingData.OpenedMeeting.MeetingRooms[0].DefaultSynoptic.ContainsMicCouples)
            {
                new LocTextExtension("Localization:Clients:Microphones").ResolveLocalizedValue(out text_data);
            }
            else
            {
                new LocTextExtension("Localization:Clients:Speakers").ResolveLocalizedValue(out text_data);
            }

            // Writes only when the named text block exists and its Text is non-null.
            if (this.SpeakerListTextBlock_Synoptic != null && this.SpeakerListTextBlock_Synoptic.Text != null)
            {
                this.SpeakerListTextBlock_Synoptic.Text = text_data;
            }
        }
    }
}
