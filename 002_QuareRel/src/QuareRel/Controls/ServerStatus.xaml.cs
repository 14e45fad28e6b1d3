using System;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using Newtonsoft.Json;
using GameforgeAuth;
using Launcher.Media;
using Localization;
using Transitions;

namespace QuareRel.Controls
{
    /// <summary>
    /// Lógica de interacción para ServerStatus.xaml
    /// </summary>
    public partial class ServerStatus : UserControl
    {
        public ServerStatus()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Aplica las traducciones actuales al texto de estado
        /// </summary>
        public void ApplyLocalization()
        {
            // The current state is read back from the displayed text in any language; anything
            // else, including empty text, is shown as offline.
            if (StringTable.IsAnyVariant("ServerStatusChecking", _StatusText.Text))
            {
                _StatusText.Text = StringTable.PickVariant("ServerStatusChecking");
            }
            else if (StringTable.IsAnyVariant("ServerStatusOnline", _StatusText.Text))
            {
                _StatusText.Text = StringTable.PickVariant("ServerStatusOnline");
            }
            else
            {
                _StatusText.Text = StringTable.PickVariant("ServerStatusOffline");
            }
        }

        private void UserControl_Loaded(object sender, RoutedEventArgs e)
        {
            RefreshStatus();
        }

        /// <summary>
        /// Comprueba el estado del servidor y lo muestra
        /// </summary>
        private async void RefreshStatus()
        {
            // Animación de desaparición
            ElementAnimator.FadeOut(this, 500);
            // Waits 50 ms longer than the 500 ms fade-out, so the icon and text change only after
            // the control is hidden.
            await Task.Delay(550);

            // Mostrar estado de carga
            ImageHelper.LoadImageAsync(_StatusIcon, "/GardaRio Launcher;component/Resources/status_loading.png", UriKind.Relative);
            _StatusText.Text = StringTable.PickVariant("ServerStatusChecking");
            _StatusText.Foreground = ImageHelper.HexToBrush("#FFFFBF00");

            // Animación de aparición
            ElementAnimator.FadeIn(this, 700);

            // Pequeña pausa para mostrar el estado de carga
            await Task.Delay(1000);

            // Obtener estado del servidor
            string jsonString = await GameforgeClient.FetchDownloadManifestAsync();

            // Verificar el estado
            if (string.IsNullOrWhiteSpace(jsonString))
            {
                // An empty or whitespace-only response counts as offline, and no parse is
                // attempted.
                UpdateServerStatus(false);
                return;
            }

            // Verificar si el estado es online
            try
            {
                GameLauncherApi.LauncherApi.ServerStatus2 status = GameLauncherApi.LauncherApi.ServerStatus2.FromJson(jsonString);
                // A null parse result also counts as offline.
                bool online = status != null && Convert.ToBoolean(status.Online);
                UpdateServerStatus(online);
            }
            catch (JsonException)
            {
                // Only JSON errors are mapped to offline here; other exception types are not
                // caught.
                UpdateServerStatus(false);
            }
        }

        /// <summary>
        /// Actualiza el estado según si el servidor está activo o no
        /// </summary>
        private async void UpdateServerStatus(bool online)
        {
            // Both branches follow the same order: fade out over 500 ms, wait 550 ms, swap the
            // icon, text and colour, then fade in over 700 ms.
            if (online)
            {
                // Animación de desaparición
                ElementAnimator.FadeOut(this, 500);
                await Task.Delay(550);

                // Icono de servidor conectado
                ImageHelper.LoadImageAsync(_StatusIcon, "/GardaRio Launcher;component/Resources/status_online.png", UriKind.Relative);

                // Mensaje de texto y color de texto
                _StatusText.Text = StringTable.PickVariant("ServerStatusOnline");
                _StatusText.Foreground = ImageHelper.HexToBrush("#FF32CD32");

                // Ejecutar la animación
                ElementAnimator.FadeIn(this, 700);
            }
            else
            {
                // Animación de desaparición
                ElementAnimator.FadeOut(this, 500);
                await Task.Delay(550);

                // Icono de servidor desconectado
                ImageHelper.LoadImageAsync(_StatusIcon, "/GardaRio Launcher;component/Resources/status_offline.png", UriKind.Relative);

                // Mensaje de texto y color de texto
                _StatusText.Text = StringTable.PickVariant("ServerStatusOffline");
                _StatusText.Foreground = ImageHelper.HexToBrush("#FFFF4040");

                // Ejecutar la animación
                ElementAnimator.FadeIn(this, 700);
            }
        }
    }
}
