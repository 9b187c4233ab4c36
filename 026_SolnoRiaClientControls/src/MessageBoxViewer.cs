/*
 * A read-only grid of messages showing title and text; a double click on a chosen row raises
 * TriggerSendMessage.
 */
using System;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Input;

namespace SolnoRia.ClientControls
{
    /// <summary>A box of messages (ItemsSource); a double click on one asks to answer it (TriggerSendMessage).</summary>
    public class MessageBoxViewer : DataGrid
    {
        public MessageBoxViewer()
        {
            AutoGenerateColumns = false;
            IsReadOnly = true;
            Columns.Add(new DataGridTextColumn { Header = "Title", Binding = new Binding("Title") });
            Columns.Add(new DataGridTextColumn { Header = "Text", Binding = new Binding("Content") });
        }

        /// <summary>
        /// Carries no arguments; handlers read the chosen message from SelectedItem.
        /// </summary>
        public event Action TriggerSendMessage;

        /// <summary>
        /// Forwards to DataGrid.UnselectAll.
        /// </summary>
        public void UnSelectAll() => UnselectAll();

        protected override void OnMouseDoubleClick(MouseButtonEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            // A double click with no row chosen raises nothing.
            if (SelectedItem != null)
                TriggerSendMessage?.Invoke();
        }
    }
}
