using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace CoCon.Client.Framework.Components {
    [TemplatePart(Name = "PART_EditArea", Type = typeof(TextBox))]
    public class EditableTabHeaderControl : ContentControl {
        /// <summary>
        /// Default false. Every change calls SetEditMode through IsInEditModeUpdated.
        /// </summary>
        public static DependencyProperty IsInEditModeProperty = DependencyProperty.Register("IsInEditMode", typeof(bool), typeof(EditableTabHeaderControl), new PropertyMetadata(false, IsInEditModeUpdated));

        public static readonly RoutedEvent EditingHeaderFinishedEvent = EventManager.RegisterRoutedEvent("EditingHeaderFinished", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(EditableTabHeaderControl));

        public static readonly DependencyProperty IsEditableProperty = DependencyProperty.Register("IsEditable", typeof(bool), typeof(EditableTabHeaderControl), new PropertyMetadata(true));

        private delegate void FocusTextBox();

        private TextBox textBox;

        private string oldText;

        private DispatcherTimer timer;

        /// <summary>
        /// Äncert den Edit-Status
        /// </summary>
        /// <param name="d"></param>
        /// <param name="e"></param>
        private static void IsInEditModeUpdated(DependencyObject d, DependencyPropertyChangedEventArgs e) {
            var control = d as EditableTabHeaderControl;

            if (control == null) {
                return;
            }

            // Runs for every change of the property, including changes made through the
            // IsInEditMode setter, so the timer restarts each time.
            control.SetEditMode((bool)e.NewValue);
        }

        /// <summary>
        /// Edit-Vorgang wurde abgeschlossen
        /// </summary>
        public event RoutedEventHandler EditingHeaderFinished {
            add {
                AddHandler(EditingHeaderFinishedEvent, value);
            }

            remove {
                RemoveHandler(EditingHeaderFinishedEvent, value);
            }
        }

        /// <summary>
        /// Raises the <see cref="EditingHeaderFinished"/> event.
        /// </summary>
        /// <param name="newName">Neuer Header Name</param>
        /// <param name="oldName">Alter Header Name</param>
        private void RaiseEditingHeaderFinishedEvent(string newName, string oldName) {
            EditingFinishedEventArgs newEventArgs = new EditingFinishedEventArgs(EditingHeaderFinishedEvent, newName, oldName);
            RaiseEvent(newEventArgs);
        }

        /// <summary>
        /// Gets / sets if edit is available
        /// </summary>
        public bool IsEditable {
            get { return (bool)GetValue(IsEditableProperty); }
            set { SetValue(IsEditableProperty, value); }
        }

        /// <summary>
        /// Gets / sets the edit-status
        /// </summary>
        public bool IsInEditMode {
            get {
                return (bool)GetValue(IsInEditModeProperty);
            }

            set {
                // An empty text box is refilled with the last text so that a header never stays
                // blank. oldText is refreshed after the switch and becomes the baseline for the
                // next edit.
                if (String.IsNullOrEmpty(this.textBox.Text)) this.textBox.Text = this.oldText;
                SetValue(IsInEditModeProperty, value);
                this.oldText = this.textBox.Text;
            }
        }

        /// <summary>
        /// Gets the template with the textbox for edit
        /// </summary>
        public override void OnApplyTemplate() {
            base.OnApplyTemplate();
            textBox = Template.FindName("PART_EditArea", this) as TextBox;

            if (textBox != null) {
                // A 1 ms timer defers focusing until after the current input and layout work, so
                // the text box can take focus once it is shown.
                timer = new DispatcherTimer();
                timer.Tick += TimerTick;
                timer.Interval = TimeSpan.FromMilliseconds(1);

                // Keyboard focus
                LostKeyboardFocus += EditableTabHeaderControl_LostKeyboardFocus;

                // Keydowns
                textBox.KeyDown += TextBoxKeyDown;

                // Doubleclick
                MouseDoubleClick += EditableTabHeaderControlMouseDoubleClick;
            }
        }

        /// <summary>
        /// Beendet den edit bnei Focus Losing
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EditableTabHeaderControl_LostKeyboardFocus(object sender, KeyboardFocusChangedEventArgs e) {
            CheckTextAndRaiseEvent();
        }

        /// <summary>
        /// Stellt die Edit-Funktionalität ein
        /// </summary>
        /// <param name="value">Anzeiger ob Edit-Modus oder nicht</param>
        public void SetEditMode(bool value) {
            // Goes through the CLR setter, which restores empty text and updates oldText. Requires
            // OnApplyTemplate to have found PART_EditArea, because otherwise textBox and timer are
            // null.
            this.IsInEditMode = value;
            this.timer.Start();
        }

        /// <summary>
        /// Fokusiert die textbox
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TimerTick(object sender, EventArgs e) {
            timer.Stop();
            MoveTextBoxInFocus();
        }

        /// <summary>
        /// Markiert den Text und setzt den Fokus auf die Textbox
        /// </summary>
        private void MoveTextBoxInFocus() {
            if (textBox.CheckAccess()) {
                // Empty text is neither selected nor focused.
                if (!String.IsNullOrEmpty(textBox.Text)) {
                    textBox.SelectAll();
                    textBox.Focus();
                }
            } else {
                // When called from another thread, the call is re-queued onto the text box's
                // dispatcher at Render priority.
                textBox.Dispatcher.BeginInvoke(DispatcherPriority.Render, new FocusTextBox(this.MoveTextBoxInFocus));
            }
        }

        /// <summary>
        /// Verwaltet die Vorgänge wenn eine Taste verwendet wird.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TextBoxKeyDown(object sender, KeyEventArgs e) {
            if (e.Key == Key.Escape) {
                // Escape discards the typed text and leaves without raising EditingHeaderFinished.
                textBox.Text = this.oldText;
                IsInEditMode = false;
            } else if (e.Key == Key.Return) {
                CheckTextAndRaiseEvent();
            }
        }

        /// <summary>
        /// Überprüft den eingegebenen Text und löst ein Event aus
        /// </summary>
        private void CheckTextAndRaiseEvent() {           
            // The event is raised only for non-blank text that differs from the text at edit
            // start. Otherwise the old header is restored as Content.
            if (!String.IsNullOrEmpty(textBox.Text) && !String.IsNullOrWhiteSpace(textBox.Text) && (textBox.Text != this.oldText)) {
                this.RaiseEditingHeaderFinishedEvent(textBox.Text, this.oldText);
            } else {
                this.Content = this.oldText;
            }
            IsInEditMode = false;
        }

        /// <summary>
        /// Aktiviert Edit-Modus wenn der Header doppelt angeklickt wird
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void EditableTabHeaderControlMouseDoubleClick(object sender, MouseButtonEventArgs e) {
            // Double-click starts editing only when IsEditable is true and the left button is
            // down.
            if (IsEditable && (e.LeftButton == MouseButtonState.Pressed)) {
                this.SetEditMode(true);
            }
        }
    }
}
