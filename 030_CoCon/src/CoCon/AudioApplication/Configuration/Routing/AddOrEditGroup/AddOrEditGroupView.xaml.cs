/*
 * Code-behind for a Telerik RadWindow. Its only code is the constructor, which calls
 * InitializeComponent to load the window defined in the matching XAML.
 */
using System.Windows;
using Telerik.Windows.Controls;

namespace CoCon.AudioApplication.Configuration.Routing.AddOrEditGroup
{
    /// <summary>
    /// Interaktionslogik für AddOrEditGroupView.xaml
    /// </summary>
    public partial class AddOrEditGroupView : RadWindow
    {
        #region Constructors

        public AddOrEditGroupView()
        {
            InitializeComponent();
        }

        #endregion Constructors
    }
}
