/*
 * Lays out grouped voting results as a grid of group headers and voter cells, filled column by
 * column, and can scroll the grid sideways one step per timer tick. Setting ViewModel subscribes
 * to its font-size and group-voter events. Those events and any change of ParentHeight lead to
 * Update, which on the UI dispatcher rebuilds rows and columns in InitGuid and then adds each
 * group's header followed by its voters through AddElementToGrid. MaxCount, the rows per column,
 * is shared by InitGuid, AddElementToGrid and the font-size check. Auto-scrolling runs only after
 * StartTimerForAutoMovePage and ends with StopTimerForAutoMovePage.
 */
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.ViewModel;
using System;
using System.CodeDom;
using System.Linq;
using System.Threading;
using System.Timers;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Media;
using Timer = System.Timers.Timer;

namespace SolnoRia.ClientControls.VotingResult
{
    using SolnoRia.ClientFramework.Service;
    public partial class GroupTextualGraphic : UserControl
    {
        /// <summary>
        /// Holds the client view model; assigning a non-null value subscribes to its events in
        /// OnPropertyChanged, and Update reads Voting.IsGroupTexualView and Voting.GroupVoteUsers
        /// from it.
        /// </summary>
        public static readonly DependencyProperty ViewModelProperty = DependencyProperty.Register("ViewModel", typeof(ClientViewModel), typeof(GroupTextualGraphic), new PropertyMetadata(null));
        //每列最多显示的行数
        public static readonly DependencyProperty MaxCountProperty = DependencyProperty.Register("MaxCount", typeof(int), typeof(GroupTextualGraphic), new PropertyMetadata(0));
        //父控件高度
        public static readonly DependencyProperty ParentHeightProperty = DependencyProperty.Register("ParentHeight", typeof(double), typeof(GroupTextualGraphic), new PropertyMetadata(0.0, HandleParentHeightChanged));
        //激活文字的大小
        public static readonly DependencyProperty ActiveFontSizeProperty = DependencyProperty.Register("ActiveFontSize", typeof(double), typeof(GroupTextualGraphic), new PropertyMetadata(0.0));
        //------------------大厅控制 标示------------
        public static readonly DependencyProperty AppIndexProperty = DependencyProperty.Register("AppIndex", typeof(int), typeof(GroupTextualGraphic), new PropertyMetadata(0));
        //自动翻页时间间隔
        public static readonly DependencyProperty SwitchPageDurationProperty = DependencyProperty.Register("SwitchPageDuration", typeof(double), typeof(GroupTextualGraphic), new PropertyMetadata(0.0));
        //自动翻页定时器
        private Timer timer;
        //偏移量
        private double offSet;
        //自动翻页：频率，一次运动多少个像素
        private double offSetPerDuration = 1;

        /// <summary>
        /// One logger is shared by all instances; InitGuid and Update log any exception they catch
        /// through it.
        /// </summary>
        private static NLog.Logger logger = NLog.LogManager.GetCurrentClassLogger();

        public ClientViewModel ViewModel
        {
            get { return (ClientViewModel)this.GetValue(ViewModelProperty); }
            set { this.SetValue(ViewModelProperty, value); }
        }

        /// <summary>
        /// Rows per column. InitGuid overwrites it when AppIndex is 1 or 2; for any other AppIndex
        /// the value set from outside is kept.
        /// </summary>
        public int MaxCount
        {
            get { return (int)this.GetValue(MaxCountProperty); }
            set { this.SetValue(MaxCountProperty, value); }
        }

        /// <summary>
        /// Every change rebuilds the layout through HandleParentHeightChanged, because the number
        /// of rows that fit depends on this height.
        /// </summary>
        public double ParentHeight
        {
            get { return (double)this.GetValue(ParentHeightProperty); }
            set { this.SetValue(ParentHeightProperty, value); }
        }

        public double ActiveFontSize
        {
            get { return (double)this.GetValue(ActiveFontSizeProperty); }
            set { this.SetValue(ActiveFontSizeProperty, value); }
        }

        /// <summary>
        /// A value of 1 removes one row from the computed count, and 2 keeps the full count. Only 2
        /// allows auto-scrolling.
        /// </summary>
        public int AppIndex
        {
            get { return (int)this.GetValue(AppIndexProperty); }
            set { this.SetValue(AppIndexProperty, value); }
        }

        public double SwitchPageDuration
        {
            get { return (double)this.GetValue(SwitchPageDurationProperty); }
            set { this.SetValue(SwitchPageDurationProperty, value); }
        }

        public GroupTextualGraphic()
        {
            this.InitializeComponent();
        }
        /// <summary>
        ///     启动自动翻页定时器
        /// </summary>
        public void StartTimerForAutoMovePage()
        {
            // Scrolling starts only for AppIndex 2 with a nonzero SwitchPageDuration. In every
            // other case the method returns without touching a timer that is already running.
            int n = this.AppIndex;
            if (n != 2)
            {
                return;
            }
            if (this.SwitchPageDuration.Equals(0.0))
            {
                return;
            }
            // Calling this again replaces the running timer instead of adding a second one, so
            // only one handler stays attached.
            if (this.timer != null)
            {
                this.timer.Elapsed -= new ElapsedEventHandler(this.timer_Elapsed);
                this.timer.Stop();
                this.timer = null;
            }
            this.timer = new Timer();
            // System.Timers.Timer takes its interval in milliseconds. A SwitchPageDuration of 20
            // gives one step every 20 ms, about 50 pixels per second.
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
        /// The timer raises Elapsed on a thread-pool thread, so the step is queued onto the
        /// control's dispatcher, where the ScrollViewer can be accessed.
        /// </summary>
        private void timer_Elapsed(object sender, ElapsedEventArgs e)
        {
            Dispatcher.BeginInvoke(new Action(this.MoveScrollViewer));
        }


        /// <summary>
        ///     滚动视图控件
        /// </summary>
        private void MoveScrollViewer()
        {
            // A step that was queued before StopTimerForAutoMovePage ran finds timer null and does
            // nothing.
            if (this.timer == null)
            {
                return;
            }
            //只有当滚动条还可以继续运动（内容超过了显示控件）
            if (this.groupTextualViewer.ActualWidth - this.groupTextualViewer.ExtentWidth < 0)
            {
                //如果滚动条运动到底部（横向滚动条：水平偏移+水平可用 》=全部内部的宽度）
                if (this.groupTextualViewer.HorizontalOffset + this.groupTextualViewer.ViewportWidth >= this.groupTextualViewer.ExtentWidth)
                {
                    // At the right edge, offSet and the view go back to the left and ticking
                    // resumes. The same call then adds one step, so the next position is 1 pixel.
                    this.timer.Enabled = (false);
                    Thread.Sleep(3000);
                    this.offSet = 0.0;
                    this.groupTextualViewer.PageLeft();
                    this.timer.Enabled = (true);
                }
                //每次运动1个像素
                this.offSet = this.offSet + this.offSetPerDuration;
                // The position is kept in offSet and is not read back from HorizontalOffset, so
                // the field has to be reset together with the view, as above.
                this.groupTextualViewer.ScrollToHorizontalOffset(this.offSet);
            }
        }

        protected override void OnPropertyChanged(DependencyPropertyChangedEventArgs e)
        {
            base.OnPropertyChanged(e);
            // Only the assignment of a non-null ViewModel subscribes, and each such assignment
            // adds both handlers to that view model's events.
            if (e.Property != ViewModelProperty || ViewModel == null)
            {
                return;
            }
            ViewModel.FontSizeChanged += ViewModel_FontSizeChanged;
            ViewModel.Voting.GroupVoteUserChanged += Voting_GroupVoteUserChanged;
        }


        private void ViewModel_FontSizeChanged()
        {
            // The rows that fit are ParentHeight / (2.3 × ActiveFontSize + 10), truncated. For
            // example, height 600 and font 20 give 600 / 56 = 10.7, so 10. The grid is rebuilt
            // only when that number differs from MaxCount.
            if ((int)(this.ParentHeight / (2.3 * this.ActiveFontSize + 10)) != this.MaxCount)
            {
                this.Update();
            }
        }

        private void Voting_GroupVoteUserChanged()
        {
            //如果是分组投标命令改变则可能会带来用户改变或投票选项改变，重新更新
            //如果是总体投票命令改变，这个不会更新（只有在重置的时候会更新，但总体投票模式这个界面不可能显示）
            Update();
        }

        //初始化网格的行和列
        private void InitGuid()
        {
            // Any exception during the rebuild is logged and swallowed, which can leave the grid
            // partly rebuilt.
            try
            {
                //清空内容
                Root.Children.Clear();
                // The rebuild starts from empty because AddElementToGrid works out each position
                // from the current child count.
                Root.RowDefinitions.Clear();
                Root.ColumnDefinitions.Clear();

                //大厅少显示1行
                if (this.AppIndex == 1)
                {
                    // With AppIndex 1, if 10 rows fit then MaxCount becomes 9.
                    int rowCnt = (int)(ParentHeight / (2.3 * ActiveFontSize + 10));
                    int safetyRowCnt = rowCnt - 1;
                    this.MaxCount = safetyRowCnt;
                }
                else if(this.AppIndex == 2)
                {//分会场显示N行
                    int y = (int)(this.ParentHeight / (2.3 * this.ActiveFontSize + 10));
                    this.MaxCount = y;
                }
                //初始化行
                for (int i = 0; i < this.MaxCount; i++)
                {
                    // Auto-height rows, one for each cell slot in a column.
                    RowDefinition rowDefinition = new RowDefinition() { Height=GridLength.Auto};
                    Root.RowDefinitions.Add(rowDefinition);
                }
                //初始化列
                //参加投票用户总数
                int totalUserCnt = 0;
                // Each group takes one cell for its header plus one per voter, which matches what
                // Update adds.
                foreach (var groupInfo in this.ViewModel.Voting.GroupVoteUsers)
                {
                    totalUserCnt++;//加分组名
                    totalUserCnt += groupInfo.VoteUsers.Count;//该分组下的投票人数
                }
                //计算列数
                if ((totalUserCnt % this.MaxCount == 0))
                    totalUserCnt = totalUserCnt / this.MaxCount;
                else
                    totalUserCnt = (totalUserCnt / this.MaxCount + 1);                
                // totalUserCnt now holds the column count, rounded up. Two groups with 3 and 4
                // voters give 9 cells, and with MaxCount 4 that is 9 / 4 + 1 = 3 columns. A
                // MaxCount of 0 makes the modulo throw, and the catch logs it.
                for (int i = 0; i < totalUserCnt; i++)
                {
                    ColumnDefinition colDefinition = new ColumnDefinition();
                    colDefinition.Width = GridLength.Auto;
                    //minWidth的值决定了最小值
                    colDefinition.MinWidth = 200;
                    // An auto width grows with the content but never drops below 200 pixels.
                    Root.ColumnDefinitions.Add(colDefinition);
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }


        private void AddElementToGrid(FrameworkElement element)
        {
            //添加到root
            Root.Children.Add(element);
            // Cells fill top to bottom and then move right. With MaxCount 4, the sixth child
            // (index 5) goes to column 1, row 1.
            int column = (this.Root.Children.Count - 1) / this.MaxCount;
            int row = (this.Root.Children.Count - 1) % this.MaxCount;
            Grid.SetColumn(element, column);
            Grid.SetRow(element, row);
        }


        public void Update()
        {
            // The rebuild is queued on the dispatcher, so Update can be called from any thread and
            // returns before the grid changes.
            Dispatcher.BeginInvoke(new Action(() =>
            {
                try
                {
                    //只有分组投票结果模式才会进行初始化显示
                    if (ViewModel.Voting.IsGroupTexualView)
                    {
                        InitGuid();

                        // Groups are sorted by GroupName and voters by Name, and each header comes
                        // directly before its voters in the column-major flow.
                        foreach (var groupUsers in ViewModel.Voting.GroupVoteUsers.OrderBy(y => y.GroupName))
                        {
                            SolnoRiaGroupInfo groupName = new SolnoRiaGroupInfo(groupUsers.GroupName, groupUsers.GroupColor);
                            groupName.Margin = new Thickness(5);
                            // These bindings have no Source, so ActiveFontSize resolves against
                            // the element's DataContext. Height goes through the heightConverter
                            // resource, and FindResource throws if that key is missing, which ends
                            // in the catch.
                            groupName.SetBinding(FontSizeProperty, new Binding("ActiveFontSize"));
                            groupName.SetBinding(HeightProperty, new Binding("ActiveFontSize")
                            {
                                Converter = this.FindResource("heightConverter") as IValueConverter
                            });
                            //添加到root
                            this.AddElementToGrid(groupName);

                            foreach (UserInfo userInfo in groupUsers.VoteUsers.OrderBy(y => y.Name))
                            {
                                SolnoRiaUserInfo group = new SolnoRiaUserInfo(ViewModel, userInfo) { Margin = new Thickness(5) };
                                // Voter cells use a fixed light grey background with black text.
                                group.TextualBackgroud = (Color)ColorConverter.ConvertFromString("#E2E2E2");
                                group.TextualFontColor = Colors.Black;
                                group.UserName.SetBinding(FontSizeProperty, new Binding("ActiveFontSize"));
                                group.VotingChoice.SetBinding(FontSizeProperty, new Binding("ActiveFontSize"));
                                group.SetBinding(HeightProperty, new Binding("ActiveFontSize")
                                {
                                    Converter = this.FindResource("heightConverter") as IValueConverter
                                });
                                //添加到root
                                this.AddElementToGrid(group);
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    logger.Error(ex, ex.Message);
                }
            }));
        }

        private static void HandleParentHeightChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            GroupTextualGraphic control = d as GroupTextualGraphic;
            if (null == control)
            {
                return;
            }
            // The control rebuilds itself on every ParentHeight change, even when the rows that
            // fit stay the same.
            control.Update();
        }

        private void GroupTextualViewer_OnLoaded(object sender, RoutedEventArgs e)
        {

        }
    }
}
