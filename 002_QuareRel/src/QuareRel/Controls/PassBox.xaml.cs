/*
 * A password field with a placeholder: while it is empty, a plain text box shows a localized hint
 * in place of the password box, and focusing that hint swaps the real password box back in. The
 * hint comes from StringTable.PickVariant, so ApplyLocalization refreshes it only while the hint
 * is the visible box.
 */
using System.Windows;
using System.Windows.Controls;
using Localization;

namespace QuareRel.Controls;

/// <summary>
///     Логика взаимодействия для PassBox.xaml
/// </summary>
public partial class PassBox : UserControl
{
    public PassBox()
    {
        InitializeComponent();
        ApplyLocalization();
    }

    public void ApplyLocalization()
    {
        if (FakeBox.Visibility == Visibility.Visible) FakeBox.Text = StringTable.PickVariant(Resources2.ResourceStrings.L2D8kyHLX4((-1527429972 << 4) ^ 1330927232));
    }

    private void OnPasswordFocus(object sender, RoutedEventArgs e)
    {
        // A password equal to this localized string is cleared on focus, so it is not kept as
        // typed input.
        if (PASSWORD.Password == StringTable.PickVariant(Resources2.ResourceStrings.L2D8kyHLX4(1277971810 ^ 1277972770))) PASSWORD.Password = string.Empty;
    }

    private void OnPasswordFocusRemove(object sender, RoutedEventArgs e)
    {
        // Whitespace-only input counts as empty, so the hint box comes back.
        if (string.IsNullOrEmpty(PASSWORD.Password) || string.IsNullOrWhiteSpace(PASSWORD.Password))
        {
            PASSWORD.Visibility = Visibility.Collapsed;
            FakeBox.Visibility = Visibility.Visible;
            FakeBox.Text = StringTable.PickVariant(Resources2.ResourceStrings.L2D8kyHLX4((-1020603298 + 1492847120) ^ 472236590));
        }
    }

    private void OnFakePasswordFocus(object sender, RoutedEventArgs e)
    {
        FakeBox.Visibility = Visibility.Collapsed;
        PASSWORD.Visibility = Visibility.Visible;
        // Focusing and then selecting all means new typing replaces any existing content.
        PASSWORD.Focus();
        PASSWORD.SelectAll();
    }
}
