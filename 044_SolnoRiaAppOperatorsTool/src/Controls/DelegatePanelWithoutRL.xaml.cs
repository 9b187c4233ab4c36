/*
 * Chooses the speaker list header text from the localized microphones or speakers label, based on
 * the mic couples flag of the default synoptic in the first room of the opened meeting. The view
 * model comes in through a dependency property, and the choice is made in the handler for the
 * header text block's Loaded event.
 */
using System.Windows;
using SolnoRia.ClientFramework;
using WPFLocalizeExtension.Extensions;

namespace SolnoRia.App.OperatorsTool.Controls
{
    /// <summary>
    /// Interaction logic for DelegatePanelWithoutRL.xaml
    /// </summary>
    public partial class DelegatePanelWithoutRL
    {
        /// <summary>
        /// No metadata is given, so the default view model is null until one is bound or set.
        /// </summary>
        public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register("ViewModel", typeof(ClientViewModel), typeof(DelegatePanelWithoutRL));

        /// <summary>
        /// Gets or sets the view model.
        /// </summary>
        /// <value>The view model.</value>
        public ClientViewModel ViewModel
        {
            get { return (ClientViewModel)GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }
        public DelegatePanelWithoutRL()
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
            // Any null or empty step in the chain from the opened meeting to room zero's default
            // synoptic ends the handler, so the header keeps whatever text it already had.
            if (ViewModel.MeetingData.OpenedMeeting == null ||
               ViewModel.MeetingData.OpenedMeeting.MeetingRooms == null ||
               ViewModel.MeetingData.OpenedMeeting.MeetingRooms.Count == 0 ||
               ViewModel.MeetingData.OpenedMeeting.MeetingRooms[0] == null ||
               ViewModel.MeetingData.OpenedMeeting.MeetingRooms[0].DefaultSynoptic == null)
                return;

            string text_data;
            // A synoptic that contains mic couples resolves Microphones; any other synoptic
            // resolves Speakers.
            if (ViewModel.MeetingData.OpenedMeeting.MeetingRooms[0].DefaultSynoptic.ContainsMicCouples)
            {
                new LocTextExtension("Localization:Clients:Microphones").ResolveLocalizedValue(out text_data);
            }
            else
            {
                new LocTextExtension("Localization:Clients:Speakers").ResolveLocalizedValue(out text_data);
            }

            // The resolved label is assigned only if the named block is present and its current
            // Text is not null.
            if (this.SpeakerListTextBlock_Synoptic != null && this.SpeakerListTextBlock_Synoptic.Text != null)
            {
                this.SpeakerListTextBlock_Synoptic.Text = text_data;
            }
        }
    }
}
