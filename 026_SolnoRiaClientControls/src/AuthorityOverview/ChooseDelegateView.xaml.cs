/*
 * Defines the pick dialog for an authority's delegate and the event arguments it raises. All three
 * buttons raise bubbling routed events for the overview to handle. Closing and NextStep carry the
 * same payload: the selected row as a User and the NextCell value set on the view. They differ
 * only in their RoutedEvent, which is how a handler can tell them apart. ApplySettings carries no
 * data.
 */
using System.Linq;
using System.Windows;
using SolnoRia.ClientControls.AuthorityOverview.Model;
using Telerik.Windows.Controls.GridView;

namespace SolnoRia.ClientControls.AuthorityOverview
{
    using SolnoRia.ClientFramework.Service;
    /// <summary>The delegate an authority is given by or to, picked among all delegates (the data context's view model's).</summary>
    public class DelegateSelectedRoutedEventArgs : RoutedEventArgs
    {
        public DelegateSelectedRoutedEventArgs(RoutedEvent routedEvent, User @delegate, GridViewCell nextCell) : base(routedEvent)
        {
            Delegate = @delegate;
            NextCell = nextCell;
        }

        /// <summary>
        /// Null when nothing is selected or when the selected row is not a User.
        /// </summary>
        public User Delegate { get; }

        /// <summary>The cell of the overview whose editor opens next.</summary>
        public GridViewCell NextCell { get; }
    }

    /// <summary>
    /// Picks a delegate of an authority. Closing hands the pick on, NextStep hands it on and goes to the next cell,
    /// ApplySettings stores which details of the delegates the overview shows.
    /// </summary>
    public partial class ChooseDelegateView
    {
        /// <summary>
        /// There is no change callback: the code here only stores Authority and never reads it.
        /// </summary>
        public static readonly DependencyProperty AuthorityProperty = DependencyProperty.Register(
            "Authority", typeof(AuthorityModel), typeof(ChooseDelegateView));

        public static readonly DependencyProperty NextCellProperty = DependencyProperty.Register(
            "NextCell", typeof(GridViewCell), typeof(ChooseDelegateView));

        /// <summary>
        /// All three events bubble, so one handler on a common ancestor can serve all of them.
        /// </summary>
        public static readonly RoutedEvent ClosingEvent =
            EventManager.RegisterRoutedEvent("Closing", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ChooseDelegateView));

        public static readonly RoutedEvent NextStepEvent =
            EventManager.RegisterRoutedEvent("NextStep", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ChooseDelegateView));

        public static readonly RoutedEvent ApplySettingsEvent =
            EventManager.RegisterRoutedEvent("ApplySettings", RoutingStrategy.Bubble, typeof(RoutedEventHandler), typeof(ChooseDelegateView));

        public ChooseDelegateView()
        {
            InitializeComponent();
        }

        public AuthorityModel Authority
        {
            get { return (AuthorityModel)GetValue(AuthorityProperty); }
            set { SetValue(AuthorityProperty, value); }
        }

        public GridViewCell NextCell
        {
            get { return (GridViewCell)GetValue(NextCellProperty); }
            set { SetValue(NextCellProperty, value); }
        }

        public event RoutedEventHandler Closing { add { AddHandler(ClosingEvent, value); } remove { RemoveHandler(ClosingEvent, value); } }

        public event RoutedEventHandler NextStep { add { AddHandler(NextStepEvent, value); } remove { RemoveHandler(NextStepEvent, value); } }

        public event RoutedEventHandler ApplySettings { add { AddHandler(ApplySettingsEvent, value); } remove { RemoveHandler(ApplySettingsEvent, value); } }

        /// <summary>
        /// SelectedItem is read at click time, so the pick is whatever row is selected at that
        /// moment.
        /// </summary>
        private void Close_Click(object sender, RoutedEventArgs e) =>
            RaiseEvent(new DelegateSelectedRoutedEventArgs(ClosingEvent, DelegateList.SelectedItem as User, NextCell));

        private void Next_Click(object sender, RoutedEventArgs e) =>
            RaiseEvent(new DelegateSelectedRoutedEventArgs(NextStepEvent, DelegateList.SelectedItem as User, NextCell));

        /// <summary>
        /// Plain RoutedEventArgs: the handler has to read the display settings from elsewhere.
        /// </summary>
        private void ApplySettings_Click(object sender, RoutedEventArgs e) => RaiseEvent(new RoutedEventArgs(ApplySettingsEvent));
    }
}
