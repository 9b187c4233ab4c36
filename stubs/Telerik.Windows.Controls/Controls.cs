// Stand-in for Telerik UI for WPF: the controls the code and XAML use, as plain WPF subclasses with the properties
// they set; themes and palettes are kept but change nothing.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Markup;
using System.Windows.Media;

[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Controls.GridView")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.Data")]
[assembly: XmlnsDefinition("http://schemas.telerik.com/2008/xaml/presentation", "Telerik.Windows.DragDrop")]

namespace Telerik.Windows.Controls
{
    /// <summary>A window whose Header is its title.</summary>
    public class RadWindow : Window
    {
        public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register(
            "Header", typeof(object), typeof(RadWindow), new PropertyMetadata(null, (d, e) => ((Window)d).Title = e.NewValue?.ToString()));

        /// <summary>
        /// Header content that is not text shows only as its ToString text in the title bar, unlike
        /// RadWindow, which renders the header object.
        /// </summary>
        public object Header
        {
            get { return GetValue(HeaderProperty); }
            set { SetValue(HeaderProperty, value); }
        }
    }

    public class RadButton : Button { }

    public class RadRibbonButton : Button
    {
        public string Text
        {
            get { return Content as string; }
            set { Content = value; }
        }
    }

    public class RadRibbonToggleButton : ToggleButton
    {
        public string Text
        {
            get { return Content as string; }
            set { Content = value; }
        }
    }

    public class RadSlider : Slider { }

    public class RadListBox : ListBox
    {
        public new SelectedItemsCollection SelectedItems => new SelectedItemsCollection(base.SelectedItems);
    }

    /// <summary>The selected items of a list or grid as Telerik hands them out; adding or removing one selects or unselects it.</summary>
    public class SelectedItemsCollection : System.Collections.ObjectModel.Collection<object>
    {
        private readonly System.Collections.IList _selected;

        public SelectedItemsCollection(System.Collections.IList selected) : base(selected.Cast<object>().ToList()) { _selected = selected; }

        protected override void InsertItem(int index, object item)
        {
            base.InsertItem(index, item);
            _selected.Add(item);
        }

        protected override void RemoveItem(int index)
        {
            _selected.Remove(this[index]);
            base.RemoveItem(index);
        }

        protected override void ClearItems()
        {
            base.ClearItems();
            _selected.Clear();
        }
    }

    public class RadTabControl : TabControl { }

    public class RadMenuItem : MenuItem { }

    /// <summary>
    /// Item is shown as plain content; Telerik's property grid instead lists an editor for each
    /// property of the item.
    /// </summary>
    public class RadPropertyGrid : ContentControl
    {
        public object Item
        {
            get { return Content; }
            set { Content = value; }
        }
    }

    public class RadBusyIndicator : ContentControl
    {
        /// <summary>
        /// Busy only disables the control and its content; unlike Telerik's indicator, no busy
        /// animation or message is shown.
        /// </summary>
        public static readonly DependencyProperty IsBusyProperty = DependencyProperty.Register(
            "IsBusy", typeof(bool), typeof(RadBusyIndicator), new PropertyMetadata(false, (d, e) => ((UIElement)d).IsEnabled = !(bool)e.NewValue));

        public bool IsBusy
        {
            get { return (bool)GetValue(IsBusyProperty); }
            set { SetValue(IsBusyProperty, value); }
        }
    }

    /// <summary>A text box whose Value is its text.</summary>
    public class RadMaskedInputBase : TextBox
    {
        public static readonly DependencyProperty ValueProperty = TextBox.TextProperty;

        public event EventHandler<RoutedEventArgs> ValueChanged;

        protected override void OnTextChanged(TextChangedEventArgs e)
        {
            base.OnTextChanged(e);
            ValueChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Value is the text with no mask applied; Telerik's masked inputs enforce their mask, and
        /// the currency, numeric and date-time ones give typed values.
        /// </summary>
        public string Value
        {
            get { return Text; }
            set { Text = value; }
        }
    }

    public class RadMaskedTextInput : RadMaskedInputBase { }
    public class RadMaskedCurrencyInput : RadMaskedInputBase { }
    public class RadMaskedDateTimeInput : RadMaskedInputBase { }
    public class RadMaskedNumericInput : RadMaskedInputBase { }

    /// <summary>
    /// The drop-down offers only a calendar, with no time of day to pick, unlike Telerik's date and
    /// time picker.
    /// </summary>
    public class RadDateTimePicker : DatePicker
    {
        public static readonly DependencyProperty SelectedValueProperty = DatePicker.SelectedDateProperty;

        public DateTime? SelectedValue
        {
            get { return SelectedDate; }
            set { SelectedDate = value; }
        }
    }

    /// <summary>A combo box that suggests its items while typing.</summary>
    public class RadAutoCompleteBox : ComboBox
    {
        public RadAutoCompleteBox() { IsEditable = true; }
    }

    /// <summary>Base of the data grids: its items source and selected item are the grid's.</summary>
    public class DataControl : DataGrid
    {
        public new static readonly DependencyProperty ItemsSourceProperty = ItemsControl.ItemsSourceProperty;
        public new static readonly DependencyProperty SelectedItemProperty = Selector.SelectedItemProperty;

        public DataControl()
        {
            FilterDescriptors.CollectionChanged += (s, e) => Items.Filter = FilterDescriptors.Count == 0 ? null : (Predicate<object>)FilterDescriptors.SatisfiesFilter;
        }

        /// <summary>The filters of the rows shown: a row is shown when the filters hold, joined by their logical operator.</summary>
        public Telerik.Windows.Data.FilterDescriptorCollection FilterDescriptors { get; } = new Telerik.Windows.Data.FilterDescriptorCollection();
    }

    public class RadGridView : DataControl
    {
        /// <summary>
        /// ShowGroupPanel is only stored and defaults to false; RadGridView defaults it to true and
        /// then shows a grouping panel above its rows.
        /// </summary>
        public static readonly DependencyProperty ShowGroupPanelProperty = DependencyProperty.Register("ShowGroupPanel", typeof(bool), typeof(RadGridView));
        public static readonly DependencyProperty RowIndicatorVisibilityProperty = DependencyProperty.Register("RowIndicatorVisibility", typeof(Visibility), typeof(RadGridView),
            new PropertyMetadata(Visibility.Visible, (d, e) => ((DataGrid)d).HeadersVisibility = (Visibility)e.NewValue == Visibility.Visible ? DataGridHeadersVisibility.All : DataGridHeadersVisibility.Column));

        public bool CanUserInsertRows
        {
            get { return CanUserAddRows; }
            set { CanUserAddRows = value; }
        }

        /// <summary>Raised where a filter UI offers its operators; the plain grid has none.</summary>
        public event EventHandler<GridView.FilterOperatorsLoadingEventArgs> FilterOperatorsLoading;

        public bool ShowGroupPanel
        {
            get { return (bool)GetValue(ShowGroupPanelProperty); }
            set { SetValue(ShowGroupPanelProperty, value); }
        }

        public Visibility RowIndicatorVisibility
        {
            get { return (Visibility)GetValue(RowIndicatorVisibilityProperty); }
            set { SetValue(RowIndicatorVisibilityProperty, value); }
        }

        /// <summary>Commands queued for ExecutePendingCommand.</summary>
        public IList<System.Windows.Input.ICommand> PendingCommands { get; } = new List<System.Windows.Input.ICommand>();

        public void ExecutePendingCommand()
        {
            foreach (var command in PendingCommands.ToList())
            {
                if (command is System.Windows.Input.RoutedCommand routed) routed.Execute(null, this);
                else command.Execute(null);
            }
            PendingCommands.Clear();
        }

        /// <summary>Telerik's selection mode (single, multiple or extended), kept in the grid's own.</summary>
        public new static readonly DependencyProperty SelectionModeProperty = DependencyProperty.Register("SelectionMode", typeof(SelectionMode), typeof(RadGridView),
            new PropertyMetadata(SelectionMode.Extended, (d, e) => ((DataGrid)d).SelectionMode = (SelectionMode)e.NewValue == SelectionMode.Single ? DataGridSelectionMode.Single : DataGridSelectionMode.Extended));

        public new SelectionMode SelectionMode
        {
            get { return (SelectionMode)GetValue(SelectionModeProperty); }
            set { SetValue(SelectionModeProperty, value); }
        }

        private bool _isEditing;

        /// <summary>
        /// Each read gives a new snapshot, so later selection changes don't show in it, unlike
        /// RadGridView's SelectedItems, which follows the selection.
        /// </summary>
        public new SelectedItemsCollection SelectedItems => new SelectedItemsCollection(base.SelectedItems);

        /// <summary>The current cell, and whether it is being edited.</summary>
        public new GridView.GridViewCell CurrentCell => new GridView.GridViewCell { Column = new GridView.GridViewColumn { Column = CurrentColumn }, IsInEditMode = _isEditing };

        protected override void OnBeginningEdit(DataGridBeginningEditEventArgs e)
        {
            base.OnBeginningEdit(e);
            _isEditing = !e.Cancel;
        }

        /// <summary>The grid's selection changes come as Telerik's event arguments.</summary>
        protected override void OnSelectionChanged(SelectionChangedEventArgs e)
            => base.OnSelectionChanged(e as SelectionChangeEventArgs ?? new SelectionChangeEventArgs(e));

        /// <summary>
        /// Both events come only from committed edits of text and combo cells; check box and
        /// template cells raise neither, unlike RadGridView.
        /// </summary>
        public event EventHandler<GridView.GridViewCellValidatingEventArgs> CellValidating;
        public event EventHandler<GridView.GridViewCellEditEndedEventArgs> CellEditEnded;

        protected override void OnCellEditEnding(DataGridCellEditEndingEventArgs e)
        {
            _isEditing = false;
            base.OnCellEditEnding(e);
            // A text cell's edit, or a combo column's (its proposed value the selected item).
            if (e.EditAction != DataGridEditAction.Commit || !(e.EditingElement is TextBox || e.EditingElement is ComboBox)) return;
            var newValue = (e.EditingElement as TextBox)?.Text ?? ((ComboBox)e.EditingElement).SelectedItem;
            var path = (((e.Column as DataGridBoundColumn)?.Binding ?? (e.Column as DataGridComboBoxColumn)?.SelectedItemBinding) as System.Windows.Data.Binding)?.Path?.Path;
            var item = e.Row.Item;
            var oldValue = ValueAt(item, path);
            var validating = new GridView.GridViewCellValidatingEventArgs { Cell = new GridView.GridViewCell { Column = new GridView.GridViewColumn { Column = e.Column } }, NewValue = newValue, OldValue = oldValue };
            CellValidating?.Invoke(this, validating);
            // ErrorMessage is not displayed here, unlike RadGridView, which shows it on the cell;
            // cancelling the ending edit keeps the cell in edit mode.
            if (!validating.IsValid)
            {
                e.Cancel = true;
                return;
            }
            // Once committed, the new data is the bound value itself, typed as the item holds it.
            Dispatcher.BeginInvoke((Action)(() => CellEditEnded?.Invoke(this, new GridView.GridViewCellEditEndedEventArgs { NewData = path == null ? newValue : ValueAt(item, path), OldData = oldValue })));
        }

        /// <summary>The value at a binding path ("A" or "A.B") of a row's item; null where a step is missing.</summary>
        private static object ValueAt(object item, string path)
        {
            if (path == null) return null;
            foreach (var name in path.Split('.'))
                item = item?.GetType().GetProperty(name)?.GetValue(item, null);
            return item;
        }
    }

    public class SelectionChangeEventArgs : SelectionChangedEventArgs
    {
        public SelectionChangeEventArgs(SelectionChangedEventArgs e) : base(e.RoutedEvent, e.RemovedItems, e.AddedItems) { }
    }

    public class GridViewDataColumn : DataGridTextColumn
    {
        public System.Windows.Data.Binding DataMemberBinding
        {
            get { return (System.Windows.Data.Binding)Binding; }
            set { Binding = value; }
        }

        public string UniqueName => (Binding as System.Windows.Data.Binding)?.Path?.Path;

        /// <summary>
        /// Only stored: no column gets a filter UI, and rows are filtered only through
        /// FilterDescriptors.
        /// </summary>
        public bool IsFilterable { get; set; } = true;

        /// <summary>The template of the cells; without one the cell shows the bound text.</summary>
        public DataTemplate CellTemplate { get; set; }

        /// <summary>How a distinct value shows in the column's filter list; null shows the value itself.</summary>
        protected virtual Func<object, object> FilteringDisplayFunc => null;

        protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem) =>
            CellTemplate == null ? base.GenerateElement(cell, dataItem) : new ContentPresenter { ContentTemplate = CellTemplate, Content = dataItem };
    }

    public class GridViewCheckBoxColumn : DataGridCheckBoxColumn
    {
        public System.Windows.Data.BindingBase DataMemberBinding
        {
            get { return Binding; }
            set { Binding = value; }
        }
    }

    public class GridViewComboBoxColumn : DataGridComboBoxColumn
    {
        public System.Windows.Data.Binding DataMemberBinding
        {
            get { return (System.Windows.Data.Binding)SelectedItemBinding; }
            set { SelectedItemBinding = value; }
        }
    }

    public static class RadGridViewCommands
    {
        public static readonly System.Windows.Input.RoutedUICommand MoveFirst = new System.Windows.Input.RoutedUICommand("MoveFirst", "MoveFirst", typeof(RadGridViewCommands));
        public static readonly System.Windows.Input.RoutedUICommand BeginInsert = new System.Windows.Input.RoutedUICommand("BeginInsert", "BeginInsert", typeof(RadGridViewCommands));

        static RadGridViewCommands()
        {
            System.Windows.Input.CommandManager.RegisterClassCommandBinding(typeof(RadGridView), new System.Windows.Input.CommandBinding(MoveFirst, (s, e) =>
            {
                var grid = (RadGridView)s;
                if (grid.Items.Count > 0) grid.SelectedIndex = 0;
            }));
            System.Windows.Input.CommandManager.RegisterClassCommandBinding(typeof(RadGridView), new System.Windows.Input.CommandBinding(BeginInsert, (s, e) =>
            {
                var grid = (RadGridView)s;
                if (grid.CanUserAddRows && grid.Items.Count > 0)
                {
                    ((DataGrid)grid).CurrentCell = new DataGridCellInfo(System.Windows.Data.CollectionView.NewItemPlaceholder, grid.Columns.FirstOrDefault());
                    grid.BeginEdit();
                }
            }));
        }
    }

    public static class ChildrenOfTypeExtensions
    {
        /// <summary>The first descendant of type T in the visual tree, breadth first; null when there is none.</summary>
        public static T FindChildByType<T>(this DependencyObject element) where T : DependencyObject
        {
            var queue = new Queue<DependencyObject>();
            queue.Enqueue(element);
            while (queue.Count > 0)
            {
                var current = queue.Dequeue();
                for (int i = 0; i < VisualTreeHelper.GetChildrenCount(current); i++)
                {
                    var child = VisualTreeHelper.GetChild(current, i);
                    if (child is T found) return found;
                    queue.Enqueue(child);
                }
            }
            return null;
        }
    }

    public static class ParentOfTypeExtensions
    {
        public static T ParentOfType<T>(this DependencyObject element) where T : DependencyObject
        {
            for (var current = element == null ? null : VisualTreeHelper.GetParent(element) ?? LogicalTreeHelper.GetParent(element);
                 current != null;
                 current = VisualTreeHelper.GetParent(current) ?? LogicalTreeHelper.GetParent(current))
                if (current is T found) return found;
            return null;
        }
    }

    public class Windows8Palette
    {
        public static Windows8Palette Palette { get; } = new Windows8Palette();
        public Color AccentColor { get; set; }
        public Color MainColor { get; set; }
        public Color BasicColor { get; set; }
        public Color StrongColor { get; set; }
        public Color MarkerColor { get; set; }
    }

    public class Theme { }
    public class Windows8Theme : Theme { }

    public static class StyleManager
    {
        public static Theme ApplicationTheme { get; set; }
    }

    public enum AlertScreenPosition { TopLeft, TopCentre, TopRight, BottomLeft, BottomCenter, BottomRight }

    public class DesktopAlertParameters
    {
        public object Header { get; set; }
        public object Content { get; set; }
        public object Icon { get; set; }
        public Thickness IconMargin { get; set; }
    }

    /// <summary>Shows alerts as small windows in a corner of the work area for a few seconds.</summary>
    public class RadDesktopAlertManager
    {
        private readonly AlertScreenPosition _position;
        private readonly double _offset;

        public RadDesktopAlertManager(AlertScreenPosition position, double offset)
        {
            _position = position;
            _offset = offset;
        }

        /// <summary>
        /// Each alert opens at the same corner spot, over earlier ones, where Telerik's manager
        /// stacks them; TopCentre and BottomCenter go to the right edge, since only positions
        /// ending in Left go left.
        /// </summary>
        public void ShowAlert(DesktopAlertParameters parameters)
        {
            Application.Current?.Dispatcher.BeginInvoke((Action)(() =>
            {
                var icon = parameters.Icon as UIElement;
                if (icon is FrameworkElement element) element.Margin = parameters.IconMargin;
                var panel = new DockPanel { Margin = new Thickness(5) };
                if (icon != null) panel.Children.Add(icon);
                panel.Children.Add(new TextBlock { Text = parameters.Content?.ToString(), VerticalAlignment = VerticalAlignment.Center, TextWrapping = TextWrapping.Wrap });
                var window = new Window
                {
                    Title = parameters.Header?.ToString(), Content = panel, Width = 300, Height = 100,
                    ShowActivated = false, Topmost = true, ShowInTaskbar = false, ResizeMode = ResizeMode.NoResize,
                };
                var area = SystemParameters.WorkArea;
                window.Left = _position.ToString().EndsWith("Left") ? area.Left + _offset : area.Right - window.Width - _offset;
                window.Top = _position.ToString().StartsWith("Top") ? area.Top + _offset : area.Bottom - window.Height - _offset;
                var timer = new System.Windows.Threading.DispatcherTimer { Interval = TimeSpan.FromSeconds(5) };
                timer.Tick += (s, e) => { timer.Stop(); window.Close(); };
                window.Show();
                timer.Start();
            }));
        }
    }
}

namespace Telerik.Windows.Controls.GridView
{
    public class GridViewRow : DataGridRow
    {
        /// <summary>
        /// Nothing in this stub fills it, unlike a Telerik row, whose cells are listed here.
        /// </summary>
        public System.Collections.Generic.List<GridViewCell> Cells { get; } = new System.Collections.Generic.List<GridViewCell>();
    }

    public class GridViewCell : ContentControl
    {
        public GridViewColumn Column { get; set; }
        public GridViewRow ParentRow { get; set; }
        public bool IsInEditMode { get; set; }
    }

    /// <summary>The column of a cell, named by its binding's path.</summary>
    public class GridViewColumn
    {
        public DataGridColumn Column { get; set; }
        public string UniqueName => ((Column as DataGridBoundColumn)?.Binding as System.Windows.Data.Binding)?.Path?.Path ?? Column?.Header?.ToString();
    }

    /// <summary>A bound column as a filter sees it: its binding and its grid.</summary>
    public class GridViewBoundColumnBase : GridViewColumn
    {
        public System.Windows.Data.Binding DataMemberBinding { get; set; }
        public DataControl DataControl { get; set; }
    }

    public class FilterOperatorsLoadingEventArgs : EventArgs
    {
        public System.Collections.Generic.ICollection<Telerik.Windows.Data.FilterOperator> AvailableOperators { get; } =
            new System.Collections.Generic.List<Telerik.Windows.Data.FilterOperator>((Telerik.Windows.Data.FilterOperator[])Enum.GetValues(typeof(Telerik.Windows.Data.FilterOperator)));
        public Telerik.Windows.Data.FilterOperator DefaultOperator1 { get; set; }
        public Telerik.Windows.Data.FilterOperator DefaultOperator2 { get; set; }
    }

    /// <summary>A control that filters a column of the grid.</summary>
    public interface IFilteringControl
    {
        void Prepare(GridViewColumn column);
        bool IsActive { get; set; }
    }

    public class GridViewCellValidatingEventArgs : EventArgs
    {
        public GridViewCell Cell { get; set; }
        public object NewValue { get; set; }
        public object OldValue { get; set; }
        public bool IsValid { get; set; } = true;
        public string ErrorMessage { get; set; }
    }

    public class GridViewCellEditEndedEventArgs : EventArgs
    {
        public object NewData { get; set; }
        public object OldData { get; set; }
        public bool Handled { get; set; }
    }
}
