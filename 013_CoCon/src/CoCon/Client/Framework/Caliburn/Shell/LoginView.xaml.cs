/*
 * Constructor-only code-behind that loads the login view's XAML layout.
 */
using System.Windows;

namespace CoCon.Client.Framework.Caliburn.Shell
{
    public partial class LoginView
    {
        public LoginView()
        {
            InitializeComponent();
        }
    }
}
