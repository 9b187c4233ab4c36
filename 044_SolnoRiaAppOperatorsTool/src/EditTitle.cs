/*
 * Shows a window with a text box filled with the opened meeting's title; OK sends the edited title
 * and closes the window.
 */
using System.Windows;
using System.Windows.Controls;
using SolnoRia.ClientFramework;

namespace SolnoRia.App.OperatorsTool
{
    /// <summary>A new title for the opened meeting, sent to the server.</summary>
    public class EditTitle : Window
    {
        public EditTitle(ClientViewModel viewModel)
        {
            var meeting = viewModel.MeetingData.OpenedMeeting;
            Title = LocalTextHelper.GetLocText("ChangeTitle");
            SizeToContent = SizeToContent.WidthAndHeight;
            var title = new TextBox { Text = meeting?.Title, MinWidth = 300 };
            var ok = new Button { Content = "OK", IsDefault = true };
            ok.Click += (s, e) =>
            {
                // The local title changes only when the update reports success, so a refused
                // update leaves the old title in place. With no opened meeting, OK just closes the
                // window.
                if (meeting != null && viewModel.MeetingData.UpdateMeetingTitle(meeting.Id, title.Text))
                    meeting.Title = title.Text;
                Close();
            };
            var panel = new StackPanel { Margin = new Thickness(8) };
            panel.Children.Add(title);
            panel.Children.Add(ok);
            Content = panel;
        }
    }
}
