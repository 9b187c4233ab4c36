/*
 * Lays out a list of users as rows of text cells in a grid for printing. Setting Userinfolist
 * fires the property's change callback, which calls FillRows. FillRows clears the grid and builds
 * one row per user, placing ID, SystemUnitId, Name and Weight in columns 0, 1, 2 and 6.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;

namespace SolnoRia.ClientControls
{
    using SolnoRia.ClientFramework.Service;
    /// <summary>
    /// Interaction logic for VoterItemsInPrint.xaml
    /// </summary>
    public partial class VoterItemsInPrint : UserControl
    {
        public static readonly DependencyProperty voterinfoProperty = DependencyProperty.Register("voterinfo", typeof(Dictionary<UserInfo, int>), typeof(VoterItemsInPrint));
        /// <summary>
        /// A change callback is registered, so setting this list adds its cells to the
        /// grid.
        /// </summary>
        public static readonly DependencyProperty UserinfolistProperty = DependencyProperty.Register("Userinfolist", typeof(List<UserInfo>), typeof(VoterItemsInPrint), new PropertyMetadata((d, e) => ((VoterItemsInPrint)d).FillRows()));
        public VoterItemsInPrint() {
            InitializeComponent();
        }

        /// <summary>
        /// Clearing first means each new list replaces the earlier cells rather than adding to
        /// them, and a null list leaves the grid empty.
        /// </summary>
        private void FillRows() {
            grid.Children.Clear();
            if (Userinfolist == null) {
                return;
            }
            // The user at index i goes in grid row i, so the grid needs as many row definitions as
            // the list has entries; WPF puts cells with a larger row index in the last row.
            for (int i = 0; i < Userinfolist.Count; i++) {
                TextBlock tb = new TextBlock();
                tb.Text = Userinfolist.ElementAt(i).ID.ToString();
                grid.Children.Add(tb);
                Grid.SetColumn(tb, 0);
                Grid.SetRow(tb, i);

                TextBlock tb1 = new TextBlock();
                tb1.Text = Userinfolist.ElementAt(i).SystemUnitId.ToString();
                grid.Children.Add(tb1);
                Grid.SetColumn(tb1, 1);
                Grid.SetRow(tb1, i);

                TextBlock tb2 = new TextBlock();
                tb2.Text = Userinfolist.ElementAt(i).Name;
                grid.Children.Add(tb2);
                Grid.SetColumn(tb2, 2);
                Grid.SetRow(tb2, i);
                                
                TextBlock tb3 = new TextBlock();
                tb3.Text = Userinfolist.ElementAt(i).Weight.ToString();
                grid.Children.Add(tb3);
                // Weight goes in column 6, so columns 3 to 5 stay empty in these rows.
                Grid.SetColumn(tb3, 6);
                Grid.SetRow(tb3, i);
            }
        }

        public Dictionary<UserInfo, int> voterinfo {
            get { return (Dictionary<UserInfo, int>)GetValue(voterinfoProperty); }
            set { SetValue(voterinfoProperty, value); }
        }

        /// <summary>
        /// Only assigning a list runs FillRows; adding to or removing from the same list object
        /// sets no new value and leaves the grid unchanged.
        /// </summary>
        public List<UserInfo> Userinfolist {
            get { return (List<UserInfo>)GetValue(UserinfolistProperty); }
            set { SetValue(UserinfolistProperty, value); }
        }
    }
}
