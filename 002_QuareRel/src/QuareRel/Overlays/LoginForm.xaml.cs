/*
 * Provides the login overlay. It fills its labels with localized strings and fades itself in and
 * out through ElementAnimator. On a login click it authenticates with a new GameforgeClient using
 * the username and password boxes. On success it passes the client's username to the main
 * launcher's user tab and to AppState, hides itself and starts the client's refresh timer; on
 * failure it shows an inline error. A flag and disabled buttons keep a second login from starting
 * while one is still awaiting.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using GameforgeAuth;
using Localization;
using QuareRel.Shared;
using Resources2;
using Transitions;

namespace QuareRel.Overlays
{
    public partial class LoginForm : UserControl
    {
        /// <summary>
        /// True only while BtnLogin_Click awaits LoginAsync, so extra clicks during that await
        /// return at once.
        /// </summary>
        private bool isLoggingIn;

        public LoginForm()
        {
            InitializeComponent();
        }

        public void ApplyLocalization()
        {
            TxtAuthentication.Text = StringTable.PickVariant(ResourceStrings.L2D8kyHLX4(-238671757 ^ -238668885));
            BtnLogin.Content = StringTable.PickVariant(ResourceStrings.L2D8kyHLX4(1750375692 ^ 1750368520));
            TxtCancelLogin.Text = StringTable.PickVariant(ResourceStrings.L2D8kyHLX4(-487501711 ^ -487503483));
            UsernameCBOX.ApplyLocalization();
            PasswordCBOX.ApplyLocalization();
        }

        public void Show()
        {
            ElementAnimator.FadeIn(this, 300);
            // Clears any error left from an earlier attempt each time the overlay is shown again.
            HideError();
        }

        public void Hide()
        {
            ElementAnimator.FadeOut(this, 300);
        }

        private void ShowError(string message)
        {
            SPError.Visibility = Visibility.Visible;
            ErrorTextBlock.Text = message;
        }

        private void HideError()
        {
            // Hidden rather than Collapsed keeps the error panel's layout space reserved, so the
            // form does not shift when an error appears.
            SPError.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// An async void event handler, so exceptions from the login are caught here and shown in a
        /// message box; the finally block clears the flag and re-enables both buttons whatever the
        /// outcome.
        /// </summary>
        private async void BtnLogin_Click(object sender, RoutedEventArgs e)
        {
            if (isLoggingIn)
            {
                return;
            }
            isLoggingIn = true;
            BtnLogin.IsEnabled = false;
            // Cancel is disabled too, so the form cannot be faded out and its fields cleared while
            // a login is pending.
            BtnCancelLogin.IsEnabled = false;
            HideError();
            GameforgeClient client = new GameforgeClient();
            try
            {
                if (await client.LoginAsync(UsernameCBOX.USERNAME.Text, PasswordCBOX.PASSWORD.Password))
                {
                    // The name shown and stored is the one the client reports after login, not the
                    // text typed into the box.
                    AppState.MainLauncher._UserTab.LogIn(client.Username);
                    AppState.UserName = client.Username;
                    Hide();
                    client.StartRefreshTimer();
                }
                else
                {
                    ShowError(StringTable.PickVariant(ResourceStrings.L2D8kyHLX4(1021525535 ^ 1021540599)));
                }
                client = null;
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message);
            }
            finally
            {
                isLoggingIn = false;
                BtnLogin.IsEnabled = true;
                BtnCancelLogin.IsEnabled = true;
            }
        }

        private void BtnCancelLogin_Click(object sender, RoutedEventArgs e)
        {
            // Cancel fades out over 500 ms, not Hide's 300, and resets all three input fields; the
            // error panel stays as it is until the next Show.
            ElementAnimator.FadeOut(this, 500);
            UsernameCBOX.USERNAME.Text = StringTable.PickVariant(ResourceStrings.L2D8kyHLX4(unchecked(-1020603298 + 1492847120) ^ 472236622));
            PasswordCBOX.PASSWORD.Password = StringTable.PickVariant(ResourceStrings.L2D8kyHLX4(1455209783 ^ 1455202679));
            PasswordCBOX.FakeBox.Text = StringTable.PickVariant(ResourceStrings.L2D8kyHLX4(522813333 >> 1 ^ 261399434));
        }
    }
}
