/*
 * Holds, as dependency properties, the inputs an overall voting result view needs: the view model,
 * the font size and parent width, the option count and option list, the colours and a show-result
 * flag. The code does not act on any of them, so any effect comes from the markup loaded by
 * InitializeComponent binding to them. Its only own logic is the starting option count set in the
 * constructor.
 */
using System.CodeDom;
using System.Collections.ObjectModel;
using SolnoRia.ClientFramework;
using System.Windows;
using System.Windows.Controls;
using SolnoRia.ClientFramework.Model;
using System.Timers;

namespace SolnoRia.ClientControls.VotingResult
{
    using SolnoRia.ClientFramework.Service;
    public partial class OveralVotingResult : UserControl
    {
        /// <summary>
        /// Unlike the grouped and textual controls, setting this subscribes to no view model
        /// events.
        /// </summary>
        public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register("ViewModel", typeof(ClientViewModel), typeof(OveralVotingResult), new PropertyMetadata(null));

        public static readonly DependencyProperty ActiveFontSizeProperty = DependencyProperty.Register("ActiveFontSize", typeof(double), typeof(OveralVotingResult), new PropertyMetadata(0.0));

        //父控件的宽度
        public static readonly DependencyProperty ParentWidthProperty = DependencyProperty.Register("ParentWidth", typeof(double), typeof(OveralVotingResult), new PropertyMetadata(0.0));

        /// <summary>
        /// The registered default is 0, but each instance starts at 3 because the constructor sets
        /// a local value, which takes precedence over the default. A binding or a later assignment
        /// replaces it.
        /// </summary>
        public static readonly DependencyProperty VotingOptionCountProperty = DependencyProperty.Register("VotingOptionCount", typeof(int), typeof(OveralVotingResult), new PropertyMetadata(0));

        /// <summary>
        /// The default is null. Adding items to the collection raises no callback here, because no
        /// property-changed handler is registered.
        /// </summary>
        public static readonly DependencyProperty VotingOptionsProperty = DependencyProperty.Register("VotingOptions", typeof(ObservableCollection<VotingOption>), typeof(OveralVotingResult), new PropertyMetadata(null));

        /// <summary>
        /// The default is default(Color), with all channels 0, so it is fully transparent until a
        /// value is set.
        /// </summary>
        public static readonly DependencyProperty BackgroudColorProperty = DependencyProperty.Register("BackgroudColor", typeof(System.Windows.Media.Color), typeof(OveralVotingResult), new PropertyMetadata(default(System.Windows.Media.Color)));

        public static readonly DependencyProperty FontColorProperty = DependencyProperty.Register("FontColor", typeof(System.Windows.Media.Color), typeof(OveralVotingResult), new PropertyMetadata(default(System.Windows.Media.Color)));

        public static readonly DependencyProperty IsShowOveralVotingResultProperty = DependencyProperty.Register("IsShowOveralVotingResult", typeof(bool), typeof(OveralVotingResult), new PropertyMetadata(false));//总体投票界面是否显示结果

        public ClientViewModel ViewModel
        {
            get { return (ClientViewModel)this.GetValue(ViewModelProperty); }
            set { this.SetValue(ViewModelProperty, value); }
        }

        public double ActiveFontSize
        {
            get { return (double)this.GetValue(ActiveFontSizeProperty); }
            set { this.SetValue(ActiveFontSizeProperty, value); }
        }

        public double ParentWidth
        {
            get { return (double)this.GetValue(ParentWidthProperty); }
            set { this.SetValue(ParentWidthProperty, value); }
        }

        public int VotingOptionCount
        {
            get { return (int)this.GetValue(VotingOptionCountProperty); }
            set { this.SetValue(VotingOptionCountProperty, value); }
        }

        public ObservableCollection<VotingOption> VotingOptions
        {
            get { return (ObservableCollection<VotingOption>)this.GetValue(VotingOptionsProperty); }
            set { this.SetValue(VotingOptionsProperty, value); }
        }

        public System.Windows.Media.Color BackgroudColor
        {
            get { return (System.Windows.Media.Color)this.GetValue(BackgroudColorProperty); }
            set { this.SetValue(BackgroudColorProperty, value); }
        }

        public System.Windows.Media.Color FontColor
        {
            get { return (System.Windows.Media.Color)this.GetValue(FontColorProperty); }
            set { this.SetValue(FontColorProperty, value); }
        }

        public bool IsShowOveralVotingResult
        {
            get { return (bool)this.GetValue(IsShowOveralVotingResultProperty); }
            set { this.SetValue(IsShowOveralVotingResultProperty, value); }
        }

        public OveralVotingResult()
        {
            this.InitializeComponent();
            // This is set after InitializeComponent, so while the markup loads the option count is
            // still the default of 0.
            this.VotingOptionCount = 3;
        }
        /// <summary>
        /// This only forwards to the base class, so no property here causes a rebuild or a
        /// subscription.
        /// </summary>
        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
        }
    }
}
