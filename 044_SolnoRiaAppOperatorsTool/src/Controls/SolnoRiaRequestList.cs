/*
 * Shows a list box, bound through its own ViewModel dependency property, that lists the seats
 * asking to speak by their number.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.Service;

namespace SolnoRia.App.OperatorsTool.Controls
{
    /// <summary>The seats that ask to speak (ViewModel's request list); a double click opens the seat's microphone.</summary>
    public class SolnoRiaRequestList : ListBox
    {
        public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register("ViewModel", typeof(ClientViewModel), typeof(SolnoRiaRequestList));

        public SolnoRiaRequestList()
        {
            DisplayMemberPath = "Number";
            SetBinding(ItemsSourceProperty, new Binding("ViewModel.Microphone.RequestList") { Source = this });
        }

        public ClientViewModel ViewModel
        {
            get { return (ClientViewModel)GetValue(ViewModelProperty); }
            set { SetValue(ViewModelProperty, value); }
        }

        protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            // The microphone is opened only for a selected Seat that may take part in discussion
            // and whose microphone is not already on. Any other double click gets only the base
            // handling.
            if (SelectedItem is Seat seat && seat.CanDiscussion && !seat.Status.HasFlag(ClientFramework.Service.SeatStatus.Microphone))
                ViewModel.Microphone.ActivateMicrophone(seat);
        }
    }
}
