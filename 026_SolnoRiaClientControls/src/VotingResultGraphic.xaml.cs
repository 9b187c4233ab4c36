/*
 * Displays live results for one voting agenda item: a list of voters whose rows are recolored by
 * the option they chose, and two bar charts of weighted totals per option. Callers build the voter
 * rows with InitTextualView or FillVoteItems, which fill Items and the VoteItems map from unit id
 * to row index. They build the option columns with GetColumnData, which fills columnData and puts
 * the same objects into TextualData. Each batch of votes passes through UpdateRenderDic, which
 * records counted voters in renderdic, moves weight for changed votes through ChangedMind and
 * keeps the rest in updatelist. UpdateVoteItems then recolors rows, and SetData adds the
 * updatelist weights to the columns and redraws both charts. Most dependency properties do their
 * reads and writes on the control's dispatcher, with reads blocking and writes queued, and shared
 * data is guarded by locks on columnData or VoteItems.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using AmCharts.Windows;
using AmCharts.Windows.Column;
using AmCharts.Windows.Core;
using AmCharts.Windows.Primitives;
using System.Windows;
using SolnoRia.ClientFramework;
using SolnoRia.ClientFramework.Model.Voting;
using System.Windows.Controls;
using System.Collections.ObjectModel;
using System.Windows.Media;
using System.Windows.Media.Animation;
using NLog;
using System.Threading;

namespace SolnoRia.ClientControls
{
    using SolnoRia.ClientFramework.Service;
    #region View

    /// <summary>
    /// Interaction logic for VotingResultGraphic.xaml
    /// </summary>
    public partial class VotingResultGraphic : UserControl
    {
        #region 私有变量
        //程序运行日志
        private static Logger logger = LogManager.GetCurrentClassLogger();
        public static object Lock_VotingItems = new object();

        #endregion

        #region Normal FontSize
        /// <summary>
        /// Identifies the NormalFontSize dependency property. 
        /// </summary>
        public static readonly DependencyProperty NormalFontSizeProperty =
            DependencyProperty.Register("NormalFontSize",
            typeof(double),
            typeof(VotingResultGraphic));

        /// <summary>
        /// Property Wrapper
        /// </summary>
        public Double NormalFontSize
        {
            // Reads through a blocking Background-priority Invoke so worker threads can call it;
            // the property object handed to Invoke is passed as the delegate's argument, which the
            // delegate ignores.
            get
            {
                try
                {
                    double size = (double)this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new System.Windows.Threading.DispatcherOperationCallback(delegate
                    {
                        // A double property never reads back as null, so in practice the
                        // registered default of 0.0 comes through here and is handled by the check
                        // below.
                        return this.GetValue(VotingResultGraphic.NormalFontSizeProperty) == null ? VotingResultGraphic.DEFAULTFONTSIZE : this.GetValue(VotingResultGraphic.NormalFontSizeProperty);
                    }), VotingResultGraphic.NormalFontSizeProperty);

                    // Maps 0 to DEFAULTFONTSIZE, so a control whose NormalFontSize was never set,
                    // or was set to 0, reads as 11. Any exception, such as a failed dispatcher
                    // call, also yields 11.
                    if (size.Equals(0))
                        return VotingResultGraphic.DEFAULTFONTSIZE;

                    return size;
                }
                catch { return VotingResultGraphic.DEFAULTFONTSIZE; }
            }
            // Queues the write at Background priority and returns before the value is stored; a
            // NaN value is dropped inside the queued work, leaving the previous size in place.
            set
            {
                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new System.Threading.SendOrPostCallback(delegate
                {
                    if (double.IsNaN(value))
                        return;

                    this.SetValue(VotingResultGraphic.NormalFontSizeProperty, value);
                }), value);
            }
        }
        /// <summary>
        /// Fallback size shared by both font size properties, returned when the stored size is 0 or
        /// the read fails.
        /// </summary>
        public const Double DEFAULTFONTSIZE = 11;
        #endregion

        #region Active FontSize
        /// <summary>
        /// Identifies the ActiveFontSize dependency property. 
        /// </summary>
        public static readonly DependencyProperty ActiveFontSizeProperty =
            DependencyProperty.Register("ActiveFontSize",
            typeof(double),
            typeof(VotingResultGraphic));

        /// <summary>
        /// Property Wrapper
        /// </summary>
        public Double ActiveFontSize
        {
            // Same dispatcher read as NormalFontSize: an unset value of 0 or a failed read gives
            // DEFAULTFONTSIZE.
            get
            {
                try
                {
                    double size = (double)this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new System.Windows.Threading.DispatcherOperationCallback(delegate
                    {
                        return this.GetValue(VotingResultGraphic.ActiveFontSizeProperty) == null ? VotingResultGraphic.DEFAULTFONTSIZE : this.GetValue(VotingResultGraphic.ActiveFontSizeProperty);
                    }), VotingResultGraphic.ActiveFontSizeProperty);
                    if (size.Equals(0))
                    {
                        return VotingResultGraphic.DEFAULTFONTSIZE;
                    }
                    return size;
                }
                catch { return VotingResultGraphic.DEFAULTFONTSIZE; }
            }
            // Queued write that ignores NaN, as NormalFontSize does.
            set
            {
                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new System.Threading.SendOrPostCallback(delegate
                {
                    if (double.IsNaN(value))
                        return;

                    this.SetValue(VotingResultGraphic.ActiveFontSizeProperty, value);
                }), value);
            }
        }

        #endregion

        #region TabToDisplay
        /// <summary>
        /// Identifies the property
        /// </summary> 
        public static readonly DependencyProperty TabToDisplayProperty =
            DependencyProperty.Register("TabToDisplay", typeof(int), typeof(VotingResultGraphic), new PropertyMetadata(0));

        /// <summary>
        /// Property wrapper
        /// </summary>
        public int TabToDisplay
        {
            // Blocking dispatcher read; a failure returns 0, which is also the registered default,
            // so callers cannot tell the two apart.
            get
            {
                try
                {
                    return (int)this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new System.Windows.Threading.DispatcherOperationCallback(delegate { return this.GetValue(VotingResultGraphic.TabToDisplayProperty); }), VotingResultGraphic.TabToDisplayProperty);
                }
                catch { return 0; }
            }
            // Queued write at Background priority; the call returns before the value is stored.
            set
            {
                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new System.Threading.SendOrPostCallback(delegate
                {
                    this.SetValue(VotingResultGraphic.TabToDisplayProperty, value);
                }), value);
            }
        }
        #endregion

        #region VotingItem
        /// <summary>
        /// Identifies the VotingItem dependency property.
        /// </summary>
        public static readonly DependencyProperty VotingItemProperty =
            DependencyProperty.Register("VotingItem",
            typeof(VotingAgendaItem),
            typeof(VotingResultGraphic), new PropertyMetadata(new VotingAgendaItem()));

        /// <summary>
        /// Gets or sets the VotingItem
        /// </summary>
        public VotingAgendaItem VotingItem
        {
            // The registered default VotingAgendaItem is one instance shared by every control that
            // never sets its own; a failed read returns a fresh empty item that is not stored in
            // the property.
            get
            {
                try
                {
                    return (VotingAgendaItem)this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new System.Windows.Threading.DispatcherOperationCallback(delegate { return this.GetValue(VotingResultGraphic.VotingItemProperty); }), VotingResultGraphic.VotingItemProperty);
                }
                catch { return new VotingAgendaItem(); }
            }
            // SetVoteInformation writes through here, so readers see the new item only after the
            // queued operation has run.
            set
            {
                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new System.Threading.SendOrPostCallback(delegate
                {
                    this.SetValue(VotingResultGraphic.VotingItemProperty, value);
                }), value);
            }
        }
        #endregion

        #region Voteritems
        /// <summary>
        /// Identifies the Voteritems dependency property.
        /// </summary>
        public static readonly DependencyProperty VoteritemsProperty =
            DependencyProperty.Register("Voteritems",
            typeof(Dictionary<int, int>),
            typeof(VotingResultGraphic), new PropertyMetadata(new Dictionary<int, int>()));

        /// <summary>
        /// Gets or sets the Voteritems
        /// </summary>
        public Dictionary<int, int> VoteItems
        {
            // The constructor replaces the shared default dictionary with one per control. Callers
            // lock on the instance returned here; a failed read returns a new empty dictionary
            // that is not stored.
            get
            {
                try
                {
                    return (Dictionary<int, int>)this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new System.Windows.Threading.DispatcherOperationCallback(delegate { return this.GetValue(VotingResultGraphic.VoteritemsProperty); }), VotingResultGraphic.VoteritemsProperty);
                }
                catch { return new Dictionary<int, int>(); }
            }
            // Queued write, so a dictionary assigned here becomes readable only after the
            // dispatcher runs the operation.
            set
            {
                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new System.Threading.SendOrPostCallback(delegate
                {
                    this.SetValue(VotingResultGraphic.VoteritemsProperty, value);
                }), value);
            }
        }
        #endregion

        #region Items
        /// <summary>
        /// Identifies the Items dependency property.
        /// </summary>
        public static readonly DependencyProperty ItemsProperty =
            DependencyProperty.Register("Items",
            typeof(ObservableCollection<VoteLabelInfo>),
            typeof(VotingResultGraphic), new PropertyMetadata(new ObservableCollection<VoteLabelInfo>()));

        /// <summary>
        /// Gets or sets the Items
        /// </summary>
        public ObservableCollection<VoteLabelInfo> Items
        {
            // Voter rows, one per distinct unit. The constructor gives each control its own
            // collection; a failed read returns an unstored empty one.
            get
            {
                try
                {
                    return (ObservableCollection<VoteLabelInfo>)this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new System.Windows.Threading.DispatcherOperationCallback(delegate { return this.GetValue(VotingResultGraphic.ItemsProperty); }), VotingResultGraphic.ItemsProperty);
                }
                catch { return new ObservableCollection<VoteLabelInfo>(); }
            }
            // Queued write; any code still holding the old collection keeps modifying that one.
            set
            {
                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new System.Threading.SendOrPostCallback(delegate
                {
                    this.SetValue(VotingResultGraphic.ItemsProperty, value);
                }), value);
            }
        }
        #endregion

        #region columnData
        /// <summary>
        /// Identifies the columnData dependency property.
        /// </summary>
        public static readonly DependencyProperty columnDataProperty =
            DependencyProperty.Register("columnData",
            typeof(ObservableCollection<ColumnData>),
            typeof(VotingResultGraphic), new PropertyMetadata(new ObservableCollection<ColumnData>()));

        /// <summary>
        /// Gets or sets the columnData
        /// </summary>
        public ObservableCollection<ColumnData> columnData
        {
            // Option columns built by InitColumnData. The returned collection is also the lock
            // object for all vote arithmetic, so each lock statement on it first reads it through
            // the dispatcher.
            get
            {
                try
                {
                    return (ObservableCollection<ColumnData>)this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new System.Windows.Threading.DispatcherOperationCallback(delegate { return this.GetValue(VotingResultGraphic.columnDataProperty); }), VotingResultGraphic.columnDataProperty);
                }
                catch { return new ObservableCollection<ColumnData>(); }
            }
            set
            {
                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new System.Threading.SendOrPostCallback(delegate
                {
                    this.SetValue(VotingResultGraphic.columnDataProperty, value);
                }), value);
            }
        }
        #endregion

        #region Votetitle
        /// <summary>
        /// Identifies the Votetitle dependency property.
        /// </summary>
        public static readonly DependencyProperty VotetitleProperty =
            DependencyProperty.Register("Votetitle",
            typeof(String),
            typeof(VotingResultGraphic), new PropertyMetadata(""));

        /// <summary>
        /// Gets or sets the Votetitle
        /// </summary>
        public String Votetitle
        {
            // Same blocking-read, queued-write pattern as the other text properties; a failed read
            // yields an empty string.
            get
            {
                try
                {
                    return (String)this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new System.Windows.Threading.DispatcherOperationCallback(delegate { return this.GetValue(VotingResultGraphic.VotetitleProperty); }), VotingResultGraphic.VotetitleProperty);
                }
                catch { return ""; }
            }
            set
            {
                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new System.Threading.SendOrPostCallback(delegate
                {
                    this.SetValue(VotingResultGraphic.VotetitleProperty, value);
                }), value);
            }
        }
        #endregion

        #region Votesummary
        /// <summary>
        /// Identifies the Votesummary dependency property.
        /// </summary>
        public static readonly DependencyProperty VotesummaryProperty =
            DependencyProperty.Register("Votesummary",
            typeof(String),
            typeof(VotingResultGraphic), new PropertyMetadata(""));

        /// <summary>
        /// Gets or sets the Votesummary
        /// </summary>
        public String Votesummary
        {
            get
            {
                try
                {
                    return (String)this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new System.Windows.Threading.DispatcherOperationCallback(delegate { return this.GetValue(VotingResultGraphic.VotesummaryProperty); }), VotingResultGraphic.VotesummaryProperty);
                }
                catch { return ""; }
            }
            set
            {
                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new System.Threading.SendOrPostCallback(delegate
                {
                    this.SetValue(VotingResultGraphic.VotesummaryProperty, value);
                }), value);
            }
        }
        #endregion

        #region Voted
        /// <summary>
        /// Identifies the Voted dependency property.
        /// </summary>
        public static readonly DependencyProperty VotedProperty =
            DependencyProperty.Register("Voted",
            typeof(String),
            typeof(VotingResultGraphic), new PropertyMetadata(""));

        /// <summary>
        /// Gets or sets the Voted
        /// </summary>
        public String Voted
        {
            get
            {
                try
                {
                    return (String)this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new System.Windows.Threading.DispatcherOperationCallback(delegate { return this.GetValue(VotingResultGraphic.VotedProperty); }), VotingResultGraphic.VotedProperty);
                }
                catch { return ""; }
            }
            set
            {
                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new System.Threading.SendOrPostCallback(delegate
                {
                    this.SetValue(VotingResultGraphic.VotedProperty, value);
                }), value);
            }
        }
        #endregion

        #region NotVoted
        /// <summary>
        /// Identifies the NotVoted dependency property.
        /// </summary>
        public static readonly DependencyProperty NotVotedProperty =
            DependencyProperty.Register("NotVoted",
            typeof(String),
            typeof(VotingResultGraphic), new PropertyMetadata());

        /// <summary>
        /// Gets or sets the NotVoted
        /// </summary>
        public String NotVoted
        {
            // Unlike its sibling text properties, NotVoted calls GetValue and SetValue directly
            // with no dispatcher hop, so callers must be on the control's thread; its default is
            // null rather than an empty string.
            get
            {
                return (String)this.GetValue(VotingResultGraphic.NotVotedProperty);
            }
            set
            {
                this.SetValue(VotingResultGraphic.NotVotedProperty, value);
            }
        }
        #endregion

        #region Entitied
        /// <summary>
        /// Identifies the Entitied dependency property.
        /// </summary>
        public static readonly DependencyProperty EntitiedProperty =
            DependencyProperty.Register("Entitied",
            typeof(String),
            typeof(VotingResultGraphic), new PropertyMetadata(""));

        /// <summary>
        /// Gets or sets the Entitied
        /// </summary>
        public String Entitied
        {
            get
            {
                try
                {
                    return (String)this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new System.Windows.Threading.DispatcherOperationCallback(delegate { return this.GetValue(VotingResultGraphic.EntitiedProperty); }), VotingResultGraphic.EntitiedProperty);
                }
                catch { return ""; }
            }
            set
            {
                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new System.Threading.SendOrPostCallback(delegate
                {
                    this.SetValue(VotingResultGraphic.EntitiedProperty, value);
                }), value);
            }
        }
        #endregion

        #region IsShow
        /// <summary>
        /// Identifies the IsShowVoteDetail dependency property.
        /// </summary>
        public static readonly DependencyProperty IsShowVoteDetailProperty =
            DependencyProperty.Register("IsShowVoteDetail",
            typeof(Visibility),
            typeof(VotingResultGraphic), new PropertyMetadata(Visibility.Visible));

        /// <summary>
        /// Gets or sets the IsShowVoteDetail
        /// </summary>
        public Visibility IsShowVoteDetail
        {
            // Direct access with no dispatcher hop; defaults to Visible.
            get
            {
                return (Visibility)this.GetValue(VotingResultGraphic.IsShowVoteDetailProperty);
            }
            set
            {
                this.SetValue(VotingResultGraphic.IsShowVoteDetailProperty, value);
            }
        }
        #endregion

        #region Outcome
        /// <summary>
        /// Identifies the Outcome dependency property.
        /// </summary>
        public static readonly DependencyProperty OutcomeProperty =
            DependencyProperty.Register("Outcome",
            typeof(String),
            typeof(VotingResultGraphic), new PropertyMetadata(""));

        /// <summary>
        /// Gets or sets the Outcome
        /// </summary>
        public String Outcome
        {
            get
            {
                try
                {
                    return (String)this.Dispatcher.Invoke(System.Windows.Threading.DispatcherPriority.Background, new System.Windows.Threading.DispatcherOperationCallback(delegate { return this.GetValue(VotingResultGraphic.OutcomeProperty); }), VotingResultGraphic.OutcomeProperty);
                }
                catch { return ""; }
            }
            set
            {
                this.Dispatcher.BeginInvoke(System.Windows.Threading.DispatcherPriority.Background, new System.Threading.SendOrPostCallback(delegate
                {
                    this.SetValue(VotingResultGraphic.OutcomeProperty, value);
                }), value);
            }
        }
        #endregion
        #region ViewModel
        /// <summary>
        /// Identifies the ViewModel dependency property.
        /// </summary>
        public static readonly DependencyProperty ViewModelProperty =
            DependencyProperty.Register("ViewModel",
            typeof(ClientViewModel),
            typeof(VotingResultGraphic));

        /// <summary>
        /// Gets or sets the value assigned to the property.
        /// </summary>
        public ClientViewModel ViewModel
        {
            // Direct access, owning thread only. SetData walks from here down to the active voting
            // agenda item, so it must be set before charts are drawn.
            get
            {
                return (ClientViewModel)this.GetValue(VotingResultGraphic.ViewModelProperty);
            }
            set
            {
                this.SetValue(VotingResultGraphic.ViewModelProperty, value);
            }
        }
        #endregion



        /// <summary>
        /// Voters already counted, each mapped to a 1-based choice: choice c belongs to the column
        /// whose Id is c - 1. Lookups match on SystemUnitId rather than on the UserInfo key, and
        /// UpdateVotesCount sums the keys' weights for the voted total.
        /// </summary>
        public Dictionary<UserInfo, int> renderdic = new Dictionary<UserInfo, int>();
        /// <summary>
        /// The latest vote batch from UpdateRenderDic minus the voters handled there as changed
        /// votes; SetData adds these voters' weights to the columns and UpdateVoteItems recolors
        /// their rows.
        /// </summary>
        private Dictionary<UserInfo, int> updatelist = new Dictionary<UserInfo, int>();

        /// <summary>
        /// Background for rows with no recorded vote; it is also kept when a choice matches no
        /// column.
        /// </summary>
        public Brush DefaultBrush = new SolidColorBrush(Color.FromRgb(65, 65, 65));
        /// <summary>
        /// load flag
        /// </summary>
        private bool isLoad;

        /// <summary>
        /// Upper bound for AddItem: a unit is added to VoteItems only while the map holds fewer
        /// entries than this list has users, so it must be assigned before AddItem runs.
        /// </summary>
        public List<UserInfo> UserInfolist;
        public int SeeIndivialVoteResult;
        public int SeeOverallVoteResult;
        public bool IsOperatorIndicate;
        public bool IsSinageIndicate;

        public bool isvoting { get; set; }

        public string ocmsg { get; set; }

        public double enitites { get; set; }

        /// <summary>
        /// Option columns used to look up a choice's color and title. GetColumnData fills it with
        /// the same ColumnData objects as columnData, so value changes show in both.
        /// </summary>
        public ObservableCollection<ColumnData> TextualData;

        public object O = new object();
        /// <summary>
        /// 构造函数
        /// </summary>
        public VotingResultGraphic()
        {
            // Gives this control its own collections before InitializeComponent; without these,
            // every instance would share the single default collection stored in the property
            // metadata. SetValue is called directly because the constructor runs on the owning
            // thread.
            this.SetValue(VotingResultGraphic.ItemsProperty, new ObservableCollection<VoteLabelInfo>());
            this.SetValue(VotingResultGraphic.VoteritemsProperty, new Dictionary<int, int>());
            this.SetValue(VotingResultGraphic.columnDataProperty, new ObservableCollection<ColumnData>());
            this.InitializeComponent();
            this.listBox1.SelectionChanged += new SelectionChangedEventHandler(listBox1_SelectionChanged);
        }

        #region 加载
        /// <summary>
        /// window加载
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void window_load(Object sender, RoutedEventArgs e)
        {
            // Draws the charts once, on the first call with a non-null VotingItem; later calls
            // skip SetData.
            if (this.VotingItem != null)
            {
                if (!isLoad)
                {
                    SetData();
                    isLoad = true;
                }
            }
        }

        private void listBox1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Clearing the selection keeps the list display-only; assigning -1 when nothing is
            // selected changes nothing, so the handler does not loop.
            listBox1.SelectedIndex = -1;
        }

        #endregion

        /// <summary>
        /// 设置选择的标签页
        /// </summary>
        /// <param name="index"></param>
        public void SetSelectedIndex(int index)
        {
            try
            {

                // Queued without waiting, so the tab changes after this returns and exceptions
                // from the queued work are not caught here.
                this.Dispatcher.BeginInvoke((Action)(() =>
                {
                    this.tabcontrol.SelectedIndex = index;
                }));

            }
            catch (Exception ex)
            {
                // Only failures of BeginInvoke itself reach this block, and they are rethrown to
                // the caller.
                throw ex;
            }

        }

        /// <summary>
        /// 显示饼状图和柱状图时的鼠标事件
        /// </summary>
        /// <param name="isOrNo"></param>
        public void StartOrStopMouseEvent(bool isOrNo)
        {
            try
            {
                // Touches the controls directly, so it must run on the UI thread. SetData replaces
                // columnChart1 with a new chart that starts non-hit-testable, so calling this
                // after a redraw is what turns mouse input back on.
                pieChart1.IsHitTestVisible = isOrNo;
                columnChart1.IsHitTestVisible = isOrNo;
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }
        #region Item新添
        /// <summary>
        /// Item添加项
        /// </summary>
        /// <param name="userInfo"></param>
        public void AddItem(UserInfo userInfo)
        {
            try
            {
                // A new row starts with DefaultBrush as its background and an empty status until a
                // vote recolors it.
                VoteLabelInfo item = new VoteLabelInfo(userInfo.SystemUnitId, userInfo.Name + " ", DefaultBrush, "", userInfo.ID, Brushes.Black, "");
                //listBox的Items集合中是否存在某一项，如果存在则移除之后重新添加；否则直接添加。
                VoteLabelInfo choiceInfo = Items.FirstOrDefault(y => y.Id == userInfo.ID);
                // Rows are matched by user ID here but mapped by unit ID below. A replaced row is
                // removed and the new one appended, so it moves to the bottom and every later row
                // shifts up by one.
                if (choiceInfo != null)
                {
                    Items.Remove(choiceInfo);
                    Items.Add(item);
                }
                else
                    Items.Add(item);

                // A unit gets an index only if it is not mapped yet and the map holds fewer
                // entries than UserInfolist. For example, with 3 users and 3 mapped units, a
                // fourth unit still gets a row but no index, so vote updates skip that row.
                lock (VoteItems)
                {
                    //如果Items项没更新过，则将其更新到Dictionary
                    if (!VoteItems.Keys.Contains(item.unitid) && VoteItems.Count < UserInfolist.Count)
                    {
                        //将新添加的(unitId,Items中相应下标) 键值对添加到VoteItems中
                        VoteItems.Add(item.unitid, Items.Count - 1);
                    }
                }
                // The appended index and the remove-then-add above can leave stale indexes. For
                // example, Items [A,B,C] with A re-added becomes [B,C,A], and this pass moves A
                // from 0 to 2, B to 0 and C to 1.
                ReindexVoteItems();
            }
            catch (Exception ex)
            {
                // Any failure, including a null UserInfolist, is logged and leaves the row changes
                // made so far in place.
                logger.Error(ex, ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// Points each recorded unit at its current row in Items.
        /// </summary>
        private void ReindexVoteItems()
        {
            // Reads Items once so the loop does not make one dispatcher call per row.
            ObservableCollection<VoteLabelInfo> items = Items;
            lock (VoteItems)
            {
                // Iterates a copy of the keys because entries are changed or removed inside the
                // loop.
                foreach (int unitId in VoteItems.Keys.ToList())
                {
                    int row = -1;
                    // Linear scan per unit, so the cost is units times rows; if one unit has two
                    // rows, the first one wins.
                    for (int i = 0; i < items.Count; i++)
                    {
                        if (items[i].unitid == unitId) { row = i; break; }
                    }
                    // A unit with no row left is dropped, so later updates cannot index a row that
                    // is gone.
                    if (row == -1)
                        VoteItems.Remove(unitId);
                    else
                        VoteItems[unitId] = row;
                }
            }
        }

        #region Item移除
        /// <summary>
        /// Item移除项 
        /// </summary>
        /// <param name="userInfo"></param>
        public void RemoveItem(UserInfo userInfo)
        {
            try
            {
                //listBox的Items集合中是否存在某一项，如果存在则移除之。
                VoteLabelInfo item = Items.FirstOrDefault(y => y.Id == userInfo.ID);
                // The row is found by user ID, but the map entry below is removed by SystemUnitId
                // even when no row matched.
                if (item != null)
                {
                    Items.Remove(item);
                }

                lock (VoteItems)
                {
                    //如果VoteItems项已存在，则将其移除
                    if (VoteItems.Keys.Contains(userInfo.SystemUnitId))
                    {
                        VoteItems.Remove(userInfo.SystemUnitId);
                    }
                }
                // Removing a row shifts the rows after it. For example, removing A from [A,B,C]
                // moves B from 1 to 0 and C from 2 to 1.
                ReindexVoteItems();
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// 清理投票线程结果 清理数据
        /// </summary>
        public void Clear()
        {
            try
            {
                #region 清空渲染字典
                #region 清空渲染字典
                // Cleared in place rather than replaced; a new dictionary is made only if a caller
                // has set it to null.
                if (renderdic != null)
                {
                    renderdic.Clear();
                }
                else
                {
                    renderdic = new Dictionary<UserInfo, int>();
                }
                #endregion
                #endregion
                #region 清空结果列表和界面列表
                lock (VoteItems)
                {
                    if (VoteItems == null)
                    {
                        VoteItems = new Dictionary<int, int>();
                    }
                    else
                    {
                        VoteItems.Clear();
                    }
                }
                if (this.Items == null)
                {
                    this.Items = new ObservableCollection<VoteLabelInfo>();
                }
                else
                {
                    this.Items.Clear();
                }
                #endregion

                #region 清理数据
                // Values and titles are zeroed before the columns are removed because TextualData
                // holds the same objects. Its entries are reset too, even though TextualData
                // itself is not cleared.
                lock (columnData)
                {
                    foreach (var item in columnData)
                    {
                        item.ColumnValue = 0;
                        item.ColumnTitle = "";
                    }
                    columnData.Clear();
                }
                // The drawn charts are removed directly, so Clear must run on the UI thread;
                // NotVoted below is also set directly, while the other texts are queued.
                VerticalBar.Children.Clear();
                HorizontalBar.Children.Clear();
                Votetitle = "";
                Votesummary = "";
                Voted = "";
                NotVoted = "";
                Entitied = "";
                Outcome = "";
                #endregion
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }



        #region 设置可见
        /// <summary>
        /// 设置可见
        /// </summary>
        /// <param name="visibility"></param>
        public void SetVisible(Visibility visibility)
        {
            // Applies one visibility to every chart part and to the result area; direct UI calls,
            // so it must run on the owning thread.
            try
            {
                pieChart1.Visibility = visibility;
                VerticalBar.Visibility = visibility;
                HorizontalBar.Visibility = visibility;
                columnChart1.Visibility = visibility;
                columnChart2.Visibility = visibility;
                result.Visibility = visibility;
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }
        #endregion

        /// <summary>
        /// Charts only; SetIndividualVisible handles the result area separately.
        /// </summary>
        public void SetOverallVisible(Visibility visibility)
        {
            //投票图表
            pieChart1.Visibility = visibility;
            // SetData puts new columnChart1 and columnChart2 instances into these panels, so the
            // panels' visibility is what keeps a redrawn chart hidden.
            VerticalBar.Visibility = visibility;
            HorizontalBar.Visibility = visibility;
            columnChart1.Visibility = visibility;
            columnChart2.Visibility = visibility;
        }
        public void SetIndividualVisible(Visibility visibility)
        {
            result.Visibility = visibility;
        }

        #region 更新VoteItems
        /// <summary>
        /// 更新VoteItems
        /// </summary>
        /// <param name="userInfoList"></param>
        public void FillVoteItems(List<UserInfo> userInfoList)
        {
            // Rebuilds rows and map from scratch under a lock on the caller's list, so other code
            // locking the same list cannot change it during the build.
            try
            {
                lock (userInfoList)
                {
                    int items_count = 0;
                    this.Items.Clear();
                    lock (VoteItems)
                    {
                        VoteItems.Clear();
                    }
                    // unitIds grows in step with Items, which starts empty, so a unit's position
                    // in unitIds equals its row index.
                    List<int> unitIds = new List<int>();
                    for (int i = 0; i < userInfoList.Count; i++)
                    {
                        if (i >= userInfoList.Count) break;

                        UserInfo userinfo = userInfoList.ElementAt(i);
                        VoteLabelInfo item = new VoteLabelInfo(userinfo.SystemUnitId, userinfo.Name + " ", DefaultBrush, "", userinfo.ID, Brushes.Black, "");
                        //记录重复项下标
                        int index = unitIds.IndexOf(item.unitid);
                        // A repeated unit replaces its earlier row in place, so the last user per
                        // unit wins and no index shifts. For example, users on units 5, 7 and 5
                        // give rows [third user, second user] and the map {5: 0, 7: 1}.
                        if (index != -1)
                        {
                            Items[index] = item;
                        }
                        else
                        {
                            Items.Add(item);
                            unitIds.Add(item.unitid);
                            // Counts distinct units, so items_count - 1 is the index of the row
                            // just appended.
                            items_count++;
                        }
                        lock (VoteItems)
                        {
                            // A repeated unit is already mapped and gets no second entry.
                            if (!VoteItems.Keys.Contains(item.unitid) && VoteItems.Count < userInfoList.Count)
                            {
                                VoteItems.Add(item.unitid, items_count - 1);
                            }
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // A failure is logged, leaving the rows and map entries built before it.
                logger.Error(ex, ex.Message);
            }
        }
        #endregion

        #region 初始化 Votetitle
        /// <summary>
        /// 初始化 Votetitle
        /// </summary>
        /// <param name="VotingItem"></param>
        public void InitVotetitle(VotingAgendaItem VotingItem)
        {
            // A null title or description becomes an empty string; both writes are queued.
            Votetitle = VotingItem.Title == null ? "" : VotingItem.Title;
            Votesummary = VotingItem.Description == null ? "" : VotingItem.Description;
        }
        #endregion

        #region 投票列通道属性初始化
        /// <summary>
        /// 列通道属性初始化
        /// </summary>
        /// <param name="activeVotingItem"></param>
        public void InitColumnData(VotingAgendaItem activeVotingItem)
        {
            // Rebuilds columnData under its lock with one column per option. Index is the option's
            // position, Id its OptionChoice value, the title its description, and the color is
            // parsed from its Name by BrushConverter.
            try
            {
                lock (columnData)
                {
                    columnData.Clear();
                    BrushConverter bc = new BrushConverter();

                    // Only counts of 2 to 5 options are handled; any other count leaves columnData
                    // empty, so SetData draws nothing and no choice finds a column.
                    switch (activeVotingItem.VotingOptions.Count)
                    {
                        case 2:
                            // Name must be a string BrushConverter accepts, such as a named color
                            // or a hex value. Otherwise the conversion throws, no further columns
                            // are added, and the exception goes to the caller after columnData has
                            // already been emptied.
                            Brush brush0 = (Brush)bc.ConvertFromString(activeVotingItem.VotingOptions[0].Name);
                            Brush brush1 = (Brush)bc.ConvertFromString(activeVotingItem.VotingOptions[1].Name);
                            // OptionChoice.Value throws when OptionChoice is null. Every lookup
                            // elsewhere counts a vote with choice c in the column whose Id is c -
                            // 1.
                            columnData.Add(new ColumnData() { Index = 0, Id = activeVotingItem.VotingOptions[0].OptionChoice.Value, ColumnTitle = activeVotingItem.VotingOptions[0].Description, ColumnValue = 0, ColumnColor = brush0 });
                            columnData.Add(new ColumnData() { Index = 1, Id = activeVotingItem.VotingOptions[1].OptionChoice.Value, ColumnTitle = activeVotingItem.VotingOptions[1].Description, ColumnValue = 0, ColumnColor = brush1 });
                            break;
                        case 3:
                            Brush brush0_1 = (Brush)bc.ConvertFromString(activeVotingItem.VotingOptions[0].Name);
                            Brush brush1_1 = (Brush)bc.ConvertFromString(activeVotingItem.VotingOptions[1].Name);
                            Brush brush2_2 = (Brush)bc.ConvertFromString(activeVotingItem.VotingOptions[2].Name);
                            columnData.Add(new ColumnData() { Index = 0, Id = activeVotingItem.VotingOptions[0].OptionChoice.Value, ColumnTitle = activeVotingItem.VotingOptions[0].Description, ColumnValue = 0, ColumnColor = brush0_1 });
                            columnData.Add(new ColumnData() { Index = 1, Id = activeVotingItem.VotingOptions[1].OptionChoice.Value, ColumnTitle = activeVotingItem.VotingOptions[1].Description, ColumnValue = 0, ColumnColor = brush1_1 });
                            columnData.Add(new ColumnData() { Index = 2, Id = activeVotingItem.VotingOptions[2].OptionChoice.Value, ColumnTitle = activeVotingItem.VotingOptions[2].Description, ColumnValue = 0, ColumnColor = brush2_2 });
                            break;
                        case 4:
                            Brush brush0_2 = (Brush)bc.ConvertFromString(activeVotingItem.VotingOptions[0].Name);
                            Brush brush1_2 = (Brush)bc.ConvertFromString(activeVotingItem.VotingOptions[1].Name);
                            Brush brush2_3 = (Brush)bc.ConvertFromString(activeVotingItem.VotingOptions[2].Name);
                            Brush brush3 = (Brush)bc.ConvertFromString(activeVotingItem.VotingOptions[3].Name);
                            columnData.Add(new ColumnData() { Index = 0, Id = activeVotingItem.VotingOptions[0].OptionChoice.Value, ColumnTitle = activeVotingItem.VotingOptions[0].Description, ColumnValue = 0, ColumnColor = brush0_2 });
                            columnData.Add(new ColumnData() { Index = 1, Id = activeVotingItem.VotingOptions[1].OptionChoice.Value, ColumnTitle = activeVotingItem.VotingOptions[1].Description, ColumnValue = 0, ColumnColor = brush1_2 });
                            columnData.Add(new ColumnData() { Index = 2, Id = activeVotingItem.VotingOptions[2].OptionChoice.Value, ColumnTitle = activeVotingItem.VotingOptions[2].Description, ColumnValue = 0, ColumnColor = brush2_3 });
                            columnData.Add(new ColumnData() { Index = 3, Id = activeVotingItem.VotingOptions[3].OptionChoice.Value, ColumnTitle = activeVotingItem.VotingOptions[3].Description, ColumnValue = 0, ColumnColor = brush3 });
                            break;
                        case 5:
                            Brush brush0_3 = (Brush)bc.ConvertFromString(activeVotingItem.VotingOptions[0].Name);
                            Brush brush1_3 = (Brush)bc.ConvertFromString(activeVotingItem.VotingOptions[1].Name);
                            Brush brush2_4 = (Brush)bc.ConvertFromString(activeVotingItem.VotingOptions[2].Name);
                            Brush brush3_1 = (Brush)bc.ConvertFromString(activeVotingItem.VotingOptions[3].Name);
                            Brush brush4_1 = (Brush)bc.ConvertFromString(activeVotingItem.VotingOptions[4].Name);
                            columnData.Add(new ColumnData() { Index = 0, Id = activeVotingItem.VotingOptions[0].OptionChoice.Value, ColumnTitle = activeVotingItem.VotingOptions[0].Description, ColumnValue = 0, ColumnColor = brush0_3 });
                            columnData.Add(new ColumnData() { Index = 1, Id = activeVotingItem.VotingOptions[1].OptionChoice.Value, ColumnTitle = activeVotingItem.VotingOptions[1].Description, ColumnValue = 0, ColumnColor = brush1_3 });
                            columnData.Add(new ColumnData() { Index = 2, Id = activeVotingItem.VotingOptions[2].OptionChoice.Value, ColumnTitle = activeVotingItem.VotingOptions[2].Description, ColumnValue = 0, ColumnColor = brush2_4 });
                            columnData.Add(new ColumnData() { Index = 3, Id = activeVotingItem.VotingOptions[3].OptionChoice.Value, ColumnTitle = activeVotingItem.VotingOptions[3].Description, ColumnValue = 0, ColumnColor = brush3_1 });
                            columnData.Add(new ColumnData() { Index = 4, Id = activeVotingItem.VotingOptions[4].OptionChoice.Value, ColumnTitle = activeVotingItem.VotingOptions[4].Description, ColumnValue = 0, ColumnColor = brush4_1 });
                            break;
                    }
                }
            }
            catch (Exception ex) { throw ex; }
        }

        #endregion

        #region 获取 投票数据
        /// <summary>
        /// 获取 投票数据
        /// </summary>
        /// <param name="item"></param>
        public void GetColumnData(VotingAgendaItem item)
        {
            try
            {
                if (this.TextualData == null)
                {
                    this.TextualData = new ObservableCollection<ColumnData>();
                }
                // If InitColumnData throws, the exception is logged here and TextualData keeps the
                // rows it held before.
                this.InitColumnData(item);

                // TextualData is refilled with the very objects in columnData, not copies.
                this.TextualData.Clear();
                foreach (var data in this.columnData)
                {
                    this.TextualData.Add(data);
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }
        #endregion

        #region 初始化文本视图  listBox  dictionary
        /// <summary>
        /// 初始化文本视图
        /// </summary>
        /// <param name="Userinfolist"></param>

        public void InitTextualView(List<UserInfo> Userinfolist)
        {
            // Builds the voter rows and the unit-to-row map through FillVoteItems.
            FillVoteItems(Userinfolist);
        }
        #endregion

        #region 设置投票结果
        /// <summary>
        /// 设置投票结果
        /// </summary>
        /// <param name="activeVotingItem"></param>
        public void SetVoteInformation(VotingAgendaItem activeVotingItem)
        {
            try
            {
                // A null item leaves the current VotingItem unchanged.
                if (activeVotingItem == null)
                {
                    return;
                }
                this.VotingItem = activeVotingItem;
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }
        #endregion

        #region 更新数据
        /// <summary>
        /// 更新数据
        /// </summary>
        /// <param name="dictionary"></param>
        public void UpdateRenderDic(Dictionary<UserInfo, int> dictionary)
        {
            try
            {
                // Holds the columnData lock for the whole batch so SetData and ChangedMind cannot
                // change column values in between; ChangedMind takes the same lock again on this
                // thread, which Monitor allows.
                lock (columnData)
                {
                    // An empty batch returns early and leaves updatelist from the previous batch
                    // untouched.
                    if (dictionary.Count == 0)
                    {
                        return;
                    }
                    updatelist.Clear();
                    // updatelist becomes a fresh copy of the batch; each user stays in it unless
                    // handled below as a changed vote.
                    updatelist = new Dictionary<UserInfo, int>(dictionary);
                    for (int i = 0; i < dictionary.Count; i++)
                    {
                        if (i >= dictionary.Count) break;
                        UserInfo user = dictionary.ElementAt(i).Key;
                        int choice = dictionary.ElementAt(i).Value;

                        //在Itemlist中找到对应项
                        if (Items.Where(y => y.unitid == dictionary.ElementAt(i).Key.SystemUnitId).Count() == 1)
                        {
                            //该项已存在于renderdic中，必然是更改投票的情况
                            if (renderdic.Keys.Where(y => y.SystemUnitId == user.SystemUnitId).ToList().Count == 1)
                            {
                                // A unit already in renderdic has voted before, so ChangedMind
                                // moves its weight from the old column to the new one and drops
                                // the old entry. For example, weight 2 moving from choice 1 to 2
                                // adds 2 to column Id 1 and takes 2 from column Id 0; repeating
                                // the same choice nets zero.
                                ChangedMind(user, choice);
                                //取对应选择的颜色
                                Brush background = DefaultBrush;
                                String status = "";
                                foreach (var item in TextualData)
                                {
                                    // Choice c maps to the column with Id c - 1; with no match the
                                    // row keeps DefaultBrush and an empty status.
                                    if (item.Id == choice - 1)
                                    {
                                        background = item.ColumnColor;
                                        status = item.ColumnTitle;
                                        break;
                                    }
                                }
                                VoteLabelInfo iteminfo =
                                new VoteLabelInfo(user.SystemUnitId, user.Name + " ", background, status, user.ID, background, status);
                                //在Items中找到相应项。作更新操作
                                if (Items.Where(y => y.unitid == user.SystemUnitId).Count() == 1)
                                {
                                    lock (VoteItems)
                                    {
                                        // Row index from VoteItems; a unit with a row but no map
                                        // entry throws here, which is logged and ends the rest of
                                        // the batch.
                                        int index = VoteItems[user.SystemUnitId];
                                        Items[index] = iteminfo;
                                    }
                                }
                                //移除更新队列
                                updatelist.Remove(user);
                            }

                            // Every user whose unit has exactly one row is recorded with its new
                            // choice. Changed votes were dropped from updatelist above because
                            // ChangedMind already moved their weight, so SetData will not add it
                            // again. Users with no row are never added here but stay in
                            // updatelist.
                            renderdic.Add(user, dictionary.ElementAt(i).Value);
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        #endregion

        #region 更改投票项
        /// <summary>
        /// 更改投票项
        /// </summary>
        /// <param name="userInfo"></param>
        /// <param name="newChoice"></param>
        public void ChangedMind(UserInfo userInfo, int newChoice)
        {
            try
            {
                lock (columnData)
                {
                    //renderdic中查找userInfo对应的所投选项
                    //如果userInfo已有所投选项且和当前选择不一致，则根据renderdic中的选项为其从饼状图减法操作
                    int len_renderdic = renderdic.Count;
                    // Looks for the first renderdic entry with the same unit; a unit not yet in
                    // renderdic leaves everything unchanged.
                    for (int i = 0; i < len_renderdic; i++)
                    {
                        if (renderdic.ElementAt(i).Key.SystemUnitId == userInfo.SystemUnitId)
                        {
                            double weight = renderdic.ElementAt(i).Key.Weight;
                            int oldChoice = renderdic.ElementAt(i).Value;

                            //新选择加上权重
                            for (int j = 0; j < columnData.Count; j++)
                            {
                                if (j >= columnData.Count) break;
                                // Adds the weight to the first column whose Id is newChoice - 1.
                                if (columnData.ElementAt(j).Id == newChoice - 1)
                                {
                                    columnData.ElementAt(j).ColumnValue += weight;
                                    break;
                                }
                            }

                            //旧选择减去权重
                            for (int j = 0; j < columnData.Count; j++)
                            {
                                if (j >= columnData.Count) break;
                                // Subtracts the weight from the old column; if either choice
                                // matches no column, only the other half of the move happens.
                                if (columnData.ElementAt(j).Id == oldChoice - 1)
                                {
                                    columnData.ElementAt(j).ColumnValue -= weight;
                                    break;
                                }
                            }
                            //移出renderdic
                            if (i >= renderdic.Count) break;
                            // The old entry is removed by key so UpdateRenderDic can add the user
                            // again with the new choice, and the search stops.
                            renderdic.Remove(renderdic.ElementAt(i).Key);
                            break;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }
        #endregion

        #region 更新当前Room投票人数
        /// <summary>
        /// 更新投票数
        /// </summary>
        /// <param name="count"></param>
        public void UpdateVotesCount(int count, double entitied)
        {
            try
            {
                // count is the number of entitled units and entitied their total weight; the voted
                // figures come from renderdic. For example, count 10, entitied 25 and four counted
                // voters weighing 2, 3, 1 and 1 give Entitied 10/25, Voted 4/7 and NotVoted 6/18.
                if (renderdic == null)
                {
                    // With no renderdic, nobody counts as voted and everyone entitled counts as
                    // not voted.
                    Entitied = count.ToString() + "/" + entitied;
                    Voted = "0/0";
                    NotVoted = count.ToString() + "/" + entitied;
                }
                else
                {
                    Entitied = count.ToString() + "/" + entitied;
                    double Voted_y = renderdic.Keys.Sum(userInfo => userInfo.Weight);
                    Voted = renderdic.Count.ToString() + "/" + Voted_y;
                    // NotVoted is set directly, so this method must run on the UI thread, while
                    // Entitied and Voted are queued.
                    NotVoted = (count - renderdic.Count).ToString() + "/" + (entitied - Voted_y);
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }

        #endregion

        #region 初始化投票结果
        /// <summary>
        /// 初始化投票结果
        /// </summary>
        /// <param name="outcome"></param>
        public void SetOutCome(String outcome)
        {
            // Queued write; Clear resets it to an empty string.
            Outcome = outcome;
        }
        #endregion

        #region 更新VoteItems和ColumnValue
        /// <summary>
        /// 更新VoteItems和ColumnValue（供投票监听线程调用）
        /// </summary>
        public void UpdateVoteItems(int isIndication)
        {
            try
            {
                Brush background = DefaultBrush;
                String status = "";
                // Walks the pending batch left by UpdateRenderDic, so it must come after that
                // call; changed votes were already recolored there and are no longer in
                // updatelist.
                for (int j = 0; j < updatelist.Count; j++)
                {
                    foreach (var item in TextualData)
                    {
                        // Color and title come from the column whose Id is the choice minus one.
                        if (item.Id == updatelist.ElementAt(j).Value - 1)
                        {
                            background = item.ColumnColor;
                            status = item.ColumnTitle;
                            break;
                        }
                    }
                    VoteLabelInfo iteminfo = null;

                    UserInfo userInfo = updatelist.ElementAt(j).Key;//选票人
                    // Rows are rebuilt only when isIndication is 3; with any other value every row
                    // stays as it is.
                    if (isIndication == 3)
                    {
                        iteminfo = new VoteLabelInfo(userInfo.SystemUnitId, userInfo.Name + " ", background, status, userInfo.ID, background, status);
                    }
                    lock (VoteItems)
                    {
                        //在Items中找到相应项。作更新操作
                        if (iteminfo != null && Items.Where(y => y.unitid == userInfo.SystemUnitId).Count() == 1 && VoteItems.ContainsKey(userInfo.SystemUnitId))
                        {
                            // A row is replaced only when its unit has exactly one row and a map
                            // entry.
                            int index = VoteItems[userInfo.SystemUnitId];
                            Items[index] = iteminfo;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }
        #endregion

        #region 更新项背景色
        public void UpdateItemDetail()
        {
            try
            {
                // Copies each row's choiceColor and choiceTitle into its background and status in
                // place, without replacing the row in Items.
                for (int i = 0; i < Items.Count; i++)
                {
                    Items.ElementAt(i).background = Items.ElementAt(i).choiceColor;
                    Items.ElementAt(i).status = ((Items.ElementAt(i).choiceTitle));
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }

        }
        #endregion

        #region  画表
        public void SetData()
        {
            try
            {
                lock (columnData)
                {
                    // Descriptions for the active item's option count, indexed by column Id. This
                    // needs ViewModel and the whole chain down to ActiveVotingAgendaItem; a null
                    // anywhere is logged and nothing is drawn.
                    List<String> text = SolnoRia.ClientFramework.Model.Voting.VotingOptionFactory.GetAvailableOptionDescs((int)ViewModel.MeetingData.OpenedMeeting.Agenda.ActiveVotingAgendaItem.NrOfVotingOption).Select(o => o.OptionDesc).ToList();

                    for (int i = 0; i < columnData.Count; i++)
                    {
                        // Only columns with an empty title are filled, for example after Clear has
                        // blanked them; a column Id beyond the end of the list throws.
                        if (columnData.ElementAt(i).ColumnTitle == "")
                        {
                            columnData.ElementAt(i).ColumnTitle = text.ElementAt(columnData.ElementAt(i).Id);
                        }
                    }
                    // Adds each pending voter's weight to the column whose Id is the choice minus
                    // one.
                    for (int i = 0; i < updatelist.Count; i++)
                    {
                        UserInfo user = updatelist.ElementAt(i).Key;
                        int choice = updatelist.ElementAt(i).Value;
                        //将updatelist缓存转入Coloumndata中
                        for (int j = 0; j < columnData.Count; j++)
                        {
                            if (choice == columnData.ElementAt(j).Id + 1)
                            {
                                columnData.ElementAt(j).ColumnValue += user.Weight;
                            }
                        }
                    }

                    bool anyPositive = false;
                    if (columnData != null && columnData.Count > 0)
                    {
                        foreach (var item in columnData)
                        {
                            if (item.ColumnValue > 0)
                            {
                                anyPositive = true;
                                break;
                            }
                        }
                    }
                    // When no column is above zero, nothing is redrawn and the previous charts
                    // stay in the panels.
                    if (!anyPositive)
                    {
                        return;
                    }
                    else
                    {
                        ColumnChartGraph columnChartProperty = new ColumnChartGraph();
                        ColumnChartGraph columnChartProperty1 = new ColumnChartGraph();
                        // Each chart gets its own graph and its own data points, which carry the
                        // same series, value and color.
                        for (int i = 0; columnData.Count != 0 && i < columnData.Count; i++)
                        {
                            String series = " " + columnData[i].ColumnTitle;
                            ColumnDataPoint d0 = new ColumnDataPoint() { SeriesID = series, Value = columnData[i].ColumnValue, Brush = columnData[i].ColumnColor };
                            ColumnDataPoint d1 = new ColumnDataPoint() { SeriesID = series, Value = columnData[i].ColumnValue, Brush = columnData[i].ColumnColor };
                            columnChartProperty.DataItems.Add(d0);
                            columnChartProperty1.DataItems.Add(d1);
                        }
                        // Old charts are removed before the new ones are added; these are direct
                        // UI calls.
                        VerticalBar.Children.Clear();
                        HorizontalBar.Children.Clear();

                        // columnChart1 and columnChart2 are replaced with new instances, so later
                        // calls such as StartOrStopMouseEvent and SetVisible act on the new
                        // charts.
                        columnChart1 = new ColumnChart();
                        columnChart1.IsHitTestVisible = false;
                        columnChart1.IsManipulationEnabled = false;
                        columnChart1.IsZoomable = false;
                        columnChart1.IsScrollerEnabled = false;
                        columnChart1.IsSelectionTogglingEnabled = false;
                        columnChart1.Angle = 30;
                        columnChart1.Depth = 15;

                        ValueAxis valueAxisProperty = new ValueAxis();
                        ValueGrid valueGridProperty = new ValueGrid();

                        ValueAxis valueAxisProperty1 = new ValueAxis();
                        ValueGrid valueGridProperty1 = new ValueGrid();

                        double max = 0;

                        foreach (var item in columnData)
                        {
                            if (max < item.ColumnValue) { max = item.ColumnValue; }
                        }

                        valueAxisProperty.Minimum = 0;
                        valueAxisProperty1.Minimum = 0;

                        // The axis runs from 0 to 1.2 times the largest column, leaving room above
                        // the tallest bar.
                        max = max * 1.2;

                        valueAxisProperty.Maximum = max;
                        valueAxisProperty1.Maximum = max;

                        // The grid hint is the axis maximum truncated to an int when below 10, and
                        // 10 otherwise. For example, a largest column of 7 gives a maximum of 8.4
                        // and a hint of 8, 20 gives 24 and 10, and 0.5 gives 0.6 and 0.
                        if (max < 10)
                        {
                            valueGridProperty.CountHint = (int)max;
                            valueGridProperty1.CountHint = (int)max;
                        }
                        else
                        {
                            valueGridProperty.CountHint = 10;
                            valueGridProperty1.CountHint = 10;
                        }
                        columnChart1.LeftValueAxis = valueAxisProperty;
                        columnChart1.LeftValueAxisGrid = valueGridProperty;

                        columnChart2 = new ColumnChart();
                        // The second chart uses vertical orientation and goes into HorizontalBar;
                        // apart from its orientation it is set up like the first.
                        columnChart2.Orientation = System.Windows.Controls.Orientation.Vertical;
                        columnChart2.IsHitTestVisible = false;
                        columnChart2.IsManipulationEnabled = false;
                        columnChart2.IsZoomable = false;
                        columnChart2.IsScrollerEnabled = false;
                        columnChart2.IsSelectionTogglingEnabled = false;
                        columnChart2.Angle = 30;
                        columnChart2.Depth = 15;
                        columnChart2.LeftValueAxis = valueAxisProperty1;
                        columnChart2.LeftValueAxisGrid = valueGridProperty1;

                        columnChart1.Graphs.Add(columnChartProperty);
                        columnChart2.Graphs.Add(columnChartProperty1);
                        VerticalBar.Children.Add(columnChart1);
                        HorizontalBar.Children.Add(columnChart2);
                    }
                }
            }
            catch (Exception ex)
            {
                logger.Error(ex, ex.Message);
            }
        }
        #endregion
    }

    #endregion

    #region 辅助view的Server
    #endregion
}
