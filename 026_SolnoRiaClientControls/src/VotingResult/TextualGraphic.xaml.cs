/*
 * Shows all voters as a sorted list inside a horizontally scrolling viewer and can auto-scroll it.
 * Assigning ViewModel hooks the voting model's StandardTextualViewChanged event. When that event
 * fires, a CollectionViewSource sorted by Name is created once, stored in gridContent's resources
 * and bound as the list's ItemsSource. Auto-scrolling uses a timer whose ticks queue
 * MoveScrollViewer on the dispatcher. StopTimerForAutoMovePage clears the timer, and each step
 * checks for that before scrolling.
 */
using SolnoRia.ClientFramework;
using System;
using System.CodeDom;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;
using SolnoRia.ClientFramework.ViewModel;
using System.ComponentModel;
using Timer = System.Timers.Timer;

namespace SolnoRia.ClientControls.VotingResult
{
    using SolnoRia.ClientFramework.Service;
    public partial class TextualGraphic : UserControl
    {
        //提供ActiveFontSize的依赖属性
        public static readonly DependencyProperty ActiveFontSizeProperty = DependencyProperty.Register("ActiveFontSize", typeof(double), typeof(TextualGraphic), new PropertyMetadata(0.0));
        /// <summary>
        /// Assigning a non-null value hooks the voting model's StandardTextualViewChanged event in
        /// OnPropertyChanged.
        /// </summary>
        public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register("ViewModel", typeof(ClientViewModel), typeof(TextualGraphic), new PropertyMetadata(null));
        public static readonly DependencyProperty SwitchPageDurationProperty = DependencyProperty.Register("SwitchPageDuration", typeof(double), typeof(TextualGraphic), new PropertyMetadata(0.0));
        /// <summary>
        /// Auto-scrolling is allowed only when this equals 2.
        /// </summary>
        public static readonly DependencyProperty AppIndexProperty = DependencyProperty.Register("AppIndex", typeof(int), typeof(TextualGraphic), new PropertyMetadata(0));
        private Timer timer;
        private double offSet;
        //every duration only slide 1 pixel
        private double offSetPerDuration = 1;//频率，一次运动多少个像素

        public double ActiveFontSize
        {
            get { return (double)this.GetValue(ActiveFontSizeProperty); }
            set { this.SetValue(ActiveFontSizeProperty, value); }
        }

        public ClientViewModel ViewModel
        {
            get { return (ClientViewModel)this.GetValue(ViewModelProperty); }
            set { this.SetValue(ViewModelProperty, value); }
        }

        public double SwitchPageDuration
        {
            get { return (double)this.GetValue(SwitchPageDurationProperty); }
            set { this.SetValue(SwitchPageDurationProperty, value); }
        }

        public int AppIndex
        {
            get { return (int)this.GetValue(AppIndexProperty); }
            set { this.SetValue(AppIndexProperty, value); }
        }

        public TextualGraphic()
        {
            this.InitializeComponent();
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            if (e.Property != ViewModelProperty || ViewModel == null)
            {
                return;
            }
            // Removing the handler before adding it keeps it attached at most once when the same
            // Voting object is assigned again.
            ViewModel.Voting.StandardTextualViewChanged -= Voting_StandTextualViewChanged;
            ViewModel.Voting.StandardTextualViewChanged += Voting_StandTextualViewChanged;
        }

        private void Voting_StandTextualViewChanged()
        {
            // TryFindResource also searches ancestor resources, so an existing cvsUserInfo higher
            // up the tree would be reused instead of a new one being created.
            object found = this.gridContent.TryFindResource("cvsUserInfo");
            if (found == null)
            {
                Binding binding = new Binding();
                binding.Source = this;
                // The path starts at this control, so the source follows a later change of
                // ViewModel without repeating this setup.
                binding.Path = new PropertyPath("ViewModel.Voting.AllVoteUserInfo");
                CollectionViewSource collectionViewSource = new CollectionViewSource();
                BindingOperations.SetBinding(collectionViewSource, CollectionViewSource.SourceProperty, binding);
                // A SortDescription sorts in ascending order by default, so voters appear in
                // ascending Name order.
                collectionViewSource.SortDescriptions.Add(new SortDescription() { PropertyName = "Name" });
                gridContent.Resources.Add("cvsUserInfo", collectionViewSource);         
                found = collectionViewSource;
            }
            // Binding to a CollectionViewSource as Source yields its sorted view, not the raw
            // collection.
            stdTextualView.SetBinding(ItemsControl.ItemsSourceProperty, new Binding() { Source = found });

        }

        /// <summary>
        ///     启动自动翻页定时器
        /// </summary>
        public void StartTimerForAutoMovePage()
        {
            // Scrolling starts only for AppIndex 2 with a nonzero duration. Otherwise the method
            // returns without touching any running timer.
            int n = this.AppIndex;
            if (n != 2)
            {
                return;
            }
            if (this.SwitchPageDuration.Equals(0.0))
            {
                return;
            }
            if (this.timer != null)
            {
                this.timer.Elapsed -= new ElapsedEventHandler(this.timer_Elapsed);
                this.timer.Stop();
                this.timer = null;
            }
            this.timer = new Timer();
            // The interval is in milliseconds, so a duration of 20 gives one 1-pixel step every 20
            // ms.
            this.timer.Interval = this.SwitchPageDuration;
            this.timer.Elapsed += new ElapsedEventHandler(this.timer_Elapsed);
            this.timer.Start();
        }
        /// <summary>
        ///     关闭自动翻页定时器
        /// </summary>
        public void StopTimerForAutoMovePage()
        {
            if (this.timer != null)
            {
                this.timer.Elapsed -= new ElapsedEventHandler(this.timer_Elapsed);
                this.timer.Stop();
                this.timer = null;
            }
        }
        /// <summary>
        /// Elapsed runs on a thread-pool thread, so the step is handed to the dispatcher before the
        /// viewer is touched.
        /// </summary>
        private void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            Dispatcher.BeginInvoke(new Action(this.MoveScrollViewer));
        }

        /// <summary>
        ///     滚动视图控件
        /// </summary>
        private async void MoveScrollViewer()
        {
            // A null timer means scrolling was stopped, and a disabled timer means the end-of-line
            // pause is still running.
            if (this.timer == null || !this.timer.Enabled)
            {
                return;
            }
            //只有当滚动条还可以继续运动（内容超过了显示控件）
            if (this.stdTexualViewer.ActualWidth - this.stdTexualViewer.ExtentWidth < 0)
            {
                //如果滚动条运动到底部（横向滚动条：水平偏移+水平可用 》=全部内部的宽度）
                if (this.stdTexualViewer.HorizontalOffset + this.stdTexualViewer.ViewportWidth >= this.stdTexualViewer.ExtentWidth)
                {
                    // The wait of 3 seconds at the end leaves the UI thread free, with the timer
                    // paused so that ticks do not pile up (steps already queued are skipped). The
                    // offset then returns to zero alongside PageLeft so that scrolling starts
                    // again from the left, unless the timer was stopped during the wait.
                    this.timer.Enabled = false;
                    await System.Threading.Tasks.Task.Delay(3000);
                    if (this.timer == null)
                    {
                        return;
                    }
                    this.offSet = 0;
                    this.stdTexualViewer.PageLeft();
                    this.timer.Enabled = true;
                }
                //每次运动1个像素
                this.offSet = this.offSet + this.offSetPerDuration;
                // The position comes from offSet and is not read from the viewer, so after a reset
                // the first step lands at 1 pixel.
                this.stdTexualViewer.ScrollToHorizontalOffset(offSet);
            }
        }

        private void StdTexualViewer_OnLoaded(object sender, RoutedEventArgs e)
        {

        }
    }
}
