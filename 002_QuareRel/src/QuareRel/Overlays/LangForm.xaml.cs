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

        /// <summary>
        /// Only the cancel label follows the chosen language; each language button keeps its native
        /// name from the markup.
        /// </summary>
        public void ApplyLocalization()
        {
            TxtCancel.Text = StringTable.PickVariant("cancel");
        }

        public void Show()
        {
            ElementAnimator.FadeIn(this, 300);
        }

        public void Hide()
        {
            ElementAnimator.FadeOut(this, 300);
        }

        /// <summary>
        /// Each language handler stores the choice and its URL key before calling
        /// ApplyLocalization, so the main launcher reads the new values.
        /// </summary>
        private void btn_lang1_Click(object e, RoutedEventArgs o)
        {
            // CurrentPhase and BaseUrl change together; BaseUrl gets the lowercase key paired with
            // that choice.
            AppState.CurrentPhase = LanguageChoice.enUS;
            AppState.BaseUrl = "en_us";

            // Skipped when no main launcher is set; the choice is still stored.
            AppState.MainLauncher?.ApplyLocalization();

            this.Hide();
        }

        private void btn_lang2_Click(object e, RoutedEventArgs o)
        {
            AppState.CurrentPhase = LanguageChoice.zhTW;
            AppState.BaseUrl = "zh_tw";

            AppState.MainLauncher?.ApplyLocalization();

            this.Hide();
        }

        private void btn_lang3_Click(object e, RoutedEventArgs o)
        {
            AppState.CurrentPhase = LanguageChoice.brPT;
            AppState.BaseUrl = "br_pt";

            AppState.MainLauncher?.ApplyLocalization();

            this.Hide();
        }

        private void btn_lang4_Click(object e, RoutedEventArgs o)
        {
            AppState.CurrentPhase = LanguageChoice.it;
            AppState.BaseUrl = "it";

            AppState.MainLauncher?.ApplyLocalization();

            this.Hide();
        }

        private void btn_lang5_Click(object e, RoutedEventArgs o)
        {
            AppState.CurrentPhase = LanguageChoice.zhCN;
            AppState.BaseUrl = "zh_cn";

            AppState.MainLauncher?.ApplyLocalization();

            this.Hide();
        }

        private void btn_lang6_Click(object e, RoutedEventArgs o)
        {
            AppState.CurrentPhase = LanguageChoice.jaJP;
            AppState.BaseUrl = "ja_jp";

            AppState.MainLauncher?.ApplyLocalization();

            this.Hide();
        }

        private void btn_lang7_Click(object e, RoutedEventArgs o)
        {
            AppState.CurrentPhase = LanguageChoice.frFR;
            AppState.BaseUrl = "fr_fr";

            AppState.MainLauncher?.ApplyLocalization();

            this.Hide();
        }

        private void btn_lang8_Click(object e, RoutedEventArgs o)
        {
            AppState.CurrentPhase = LanguageChoice.esES;
            AppState.BaseUrl = "es_es";

            AppState.MainLauncher?.ApplyLocalization();

            this.Hide();
        }

        private void btn_lang9_Click(object e, RoutedEventArgs o)
        {
            AppState.CurrentPhase = LanguageChoice.deDE;
            AppState.BaseUrl = "de_de";

            AppState.MainLauncher?.ApplyLocalization();

            this.Hide();
        }

        /// <summary>
        /// Leaves the current language unchanged and fades out more slowly than Hide.
        /// </summary>
        private void btn_cancel_Click(object e, RoutedEventArgs o)
        {
            ElementAnimator.FadeOut(this, 500);
        }
    }
}
