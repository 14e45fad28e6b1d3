/*
 * Keeps a localized placeholder in the USERNAME text box. It shows while the box is blank, is
 * cleared on focus, and is restored when focus leaves with only whitespace.
 */
using System.Windows;
using System.Windows.Controls;
using Localization;

namespace QuareRel.Controls
{
    public partial class UserBox : UserControl
    {
        public UserBox()
        {
            // InitializeComponent must run first so that USERNAME exists before the placeholder is
            // set.
            InitializeComponent();
            ApplyLocalization();
        }


        public void ApplyLocalization()
        {
            // Blank text or the placeholder in any language counts as the placeholder; anything
            // else is user input and is kept.
            if (string.IsNullOrWhiteSpace(USERNAME.Text) || StringTable.IsAnyVariant("Username", USERNAME.Text))
            {
                USERNAME.Text = StringTable.PickVariant("Username");
            }
        }

        private void Username_GotFocus(object sender, RoutedEventArgs e)
        {
            // Only an exact match with the current language's placeholder is cleared, so differing
            // typed text is kept.
            if (USERNAME.Text == StringTable.PickVariant("Username"))
            {
                USERNAME.Text = string.Empty;
            }
        }

        private void Username_LostFocus(object sender, RoutedEventArgs e)
        {
            if (string.IsNullOrEmpty(USERNAME.Text) || string.IsNullOrWhiteSpace(USERNAME.Text))
            {
                USERNAME.Text = StringTable.PickVariant("Username");
            }
        }
    }
}
