/*
 * Switches between a logged-in panel showing the upper-cased username and a not-logged-in panel
 * with a login button. Logging out clears stored credentials and the session, then switches
 * panels.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using QuareRel.Shared;
using GameforgeAuth;
using Localization;

namespace QuareRel.Controls
{
    public partial class UserTab : UserControl
    {
        public UserTab()
        {
            InitializeComponent();
        }

        public void ApplyLocalization()
        {
            TxtNotLoggedIn.Text = StringTable.PickVariant("YouAreNotLoggedIn");
            BtnLogin.Content = StringTable.PickVariant("Login");
        }

        private void BtnLogin_Click(object sender, RoutedEventArgs e)
        {
            // The login form is reached through AppState's main launcher, so that launcher must be
            // set before this button is clicked.
            AppState.MainLauncher._LoginForm.Show();
        }

        public void LogIn(string username)
        {
            // A null username throws here, and ToUpper follows the current culture.
            _Username.Text = username.ToUpper();
            SPLoggedIn.Visibility = Visibility.Visible;
            // Hidden, not Collapsed, keeps the panel's layout space while the other panel shows.
            SPNotLoggedIn.Visibility = Visibility.Hidden;
        }

        public void LogOut()
        {
            _Username.Text = "";
            SPLoggedIn.Visibility = Visibility.Hidden;
            SPNotLoggedIn.Visibility = Visibility.Visible;
        }

        private void BtnLogout_Click(object sender, RoutedEventArgs e)
        {
            GameforgeClient.DeleteStoredCredentials();
            GameforgeClient.ResetSession();
            LogOut();
        }
    }
}
