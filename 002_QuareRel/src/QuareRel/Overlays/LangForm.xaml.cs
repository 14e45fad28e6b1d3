/*
 * Overlay that lets the user pick one of nine languages. Each language button writes the matching
 * LanguageChoice value and its lowercase code into the shared AppState. It then asks the main
 * launcher, if one is registered, to refresh its text, and fades the overlay out through Hide.
 * Cancel fades the overlay out over a longer duration and leaves AppState unchanged.
 */
using System.Windows;
using System.Windows.Controls;
using Localization;
using QuareRel.Shared;
using Transitions;


namespace QuareRel.Overlays
{
    public partial class LangForm : UserControl
    {
        public LangForm()
        {
            InitializeComponent();
        }

        public void ApplyLocalization()
        {
            // This overlay localizes only the cancel label, so calling this after a language
            // change updates just that text.
            TxtCancel.Text = StringTable.PickVariant("cancel");
        }

        public void Show()
        {
            // Uses the same duration as Hide, so opening and closing the overlay look symmetric.
            ElementAnimator.FadeIn(this, 300);
        }

        public void Hide()
        {
            ElementAnimator.FadeOut(this, 300);
        }

        /// <summary>
        /// Each language handler stores the choice and its code before calling
        /// ApplyLocalization, so the main launcher reads the new values.
        /// </summary>
        private void btn_lang1_Click(object sender, RoutedEventArgs e)
        {
            // CurrentLanguage and LanguageCode change together; LanguageCode gets the lowercase key
            // paired with that choice.
            AppState.CurrentLanguage = LanguageChoice.enUS;
            AppState.LanguageCode = "en_us";

            // The null-conditional skips the refresh when no main launcher is registered; the new
            // language is still stored in AppState, so later reads pick it up.
            AppState.MainLauncher?.ApplyLocalization();

            // Hiding comes after the refresh, so the launcher's text has already changed by the
            // time the overlay fades away.
            this.Hide();
        }

        private void btn_lang2_Click(object sender, RoutedEventArgs e)
        {
            AppState.CurrentLanguage = LanguageChoice.zhTW;
            AppState.LanguageCode = "zh_tw";

            AppState.MainLauncher?.ApplyLocalization();

            this.Hide();
        }

        private void btn_lang3_Click(object sender, RoutedEventArgs e)
        {
            AppState.CurrentLanguage = LanguageChoice.brPT;
            AppState.LanguageCode = "br_pt";

            AppState.MainLauncher?.ApplyLocalization();

            this.Hide();
        }

        private void btn_lang4_Click(object sender, RoutedEventArgs e)
        {
            AppState.CurrentLanguage = LanguageChoice.it;
            // Unlike the other choices, this code has no region suffix, so anything keyed on
            // LanguageCode must expect the bare "it" form.
            AppState.LanguageCode = "it";

            AppState.MainLauncher?.ApplyLocalization();

            this.Hide();
        }

        private void btn_lang5_Click(object sender, RoutedEventArgs e)
        {
            AppState.CurrentLanguage = LanguageChoice.zhCN;
            AppState.LanguageCode = "zh_cn";

            AppState.MainLauncher?.ApplyLocalization();

            this.Hide();
        }

        private void btn_lang6_Click(object sender, RoutedEventArgs e)
        {
            AppState.CurrentLanguage = LanguageChoice.jaJP;
            AppState.LanguageCode = "ja_jp";

            AppState.MainLauncher?.ApplyLocalization();

            this.Hide();
        }

        private void btn_lang7_Click(object sender, RoutedEventArgs e)
        {
            AppState.CurrentLanguage = LanguageChoice.frFR;
            AppState.LanguageCode = "fr_fr";

            AppState.MainLauncher?.ApplyLocalization();

            this.Hide();
        }

        private void btn_lang8_Click(object sender, RoutedEventArgs e)
        {
            AppState.CurrentLanguage = LanguageChoice.esES;
            AppState.LanguageCode = "es_es";

            AppState.MainLauncher?.ApplyLocalization();

            this.Hide();
        }

        private void btn_lang9_Click(object sender, RoutedEventArgs e)
        {
            AppState.CurrentLanguage = LanguageChoice.deDE;
            AppState.LanguageCode = "de_de";

            AppState.MainLauncher?.ApplyLocalization();

            this.Hide();
        }

        private void btn_cancel_Click(object sender, RoutedEventArgs e)
        {
            // Skips Hide and fades over 500 instead of 300, without touching AppState or asking
            // the launcher to refresh.
            ElementAnimator.FadeOut(this, 500);
        }
    }
}
