/*
 * Holds the data for one authority row. AuthorityModel pairs the giving and receiving delegates
 * with an optional start and end time, and DelegateModel copies a user's name and first name.
 * AuthorityItem exposes that model as an Authority dependency property for its XAML to bind.
 */
using System;

namespace SolnoRia.ClientControls.PrintPages.PrintEntire
{
    using SolnoRia.ClientFramework.Service;
    public class AuthorityModel 
    {
        public DelegateModel UserFrom  { get; set; }

        public DelegateModel UserTo { get; set; }

        public DateTime? StartTime { get; set; }

        public DateTime? EndTime { get; set; }
    }

    public class DelegateModel
    {
        public  string Name { get; set; }
        public string FirstName { get; set; }
        /// <summary>
        /// A null user leaves both Name and FirstName null instead of throwing.
        /// </summary>
        public DelegateModel(User user)
        {
            if (user != null)
            {
                Name = user.Name;
                FirstName = user.FirstName;
            }
        }
    }
    /// <summary>
    /// AuthorityItem.xaml 的交互逻辑
    /// </summary>
    public partial class AuthorityItem
    {
        public static readonly System.Windows.DependencyProperty AuthorityProperty =
            System.Windows.DependencyProperty.Register("Authority", typeof (AuthorityModel), typeof (AuthorityItem));

        public AuthorityModel Authority
        {
            get
            {
                return (AuthorityModel) GetValue(AuthorityProperty);
            }
            set
            {
                SetValue(AuthorityProperty, value);
            }
        }

        public AuthorityItem()
        {
            InitializeComponent();
        }
    }
}
