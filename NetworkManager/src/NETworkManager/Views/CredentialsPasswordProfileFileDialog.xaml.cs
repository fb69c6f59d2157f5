/*
 * Code-behind for a password dialog view that moves keyboard focus into its password box when the
 * control loads.
 */
using System.Windows;
using UserControl = System.Windows.Controls.UserControl;

namespace NETworkManager.Views
{
    public partial class CredentialsPasswordProfileFileDialog : UserControl
    {
        public CredentialsPasswordProfileFileDialog()
        {
            InitializeComponent();
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            // Focus is set here, not in the constructor, because a WPF element can only take focus
            // once it is loaded.
            PasswordBoxPassword.Focus();
        }
    }
}
