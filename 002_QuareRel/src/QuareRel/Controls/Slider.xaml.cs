using QuareRel.Libs;
using QuareRel.Properties;
using GameforgeAuth;
using Localization;
using Transitions;
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace QuareRel.Controls
{
    /// <summary>
    /// Lógica de interacción para Slider.xaml
    /// </summary>
    public partial class Slider : UserControl
    {
        // Index del slide inicial
        private int currentSlide = 0;

        // Dirección izquierda/derecha de los slides
        private bool nextSlideDirection = true;

        public Slider()
        {
            InitializeComponent();
            LoadSlidesAsync();
            ApplyLocalization();
        }

        /// <summary>
        /// Aplica las traducciones actuales al texto del slider
        /// </summary>
        public void ApplyLocalization()
        {
            BannerMessage.Text = StringTable.PickVariant("SliderEmpty");
        }

        /// <summary>
        /// Carga los slides del slider
        /// </summary>
        private async void LoadSlidesAsync()
        {
            // Limpiar slider cada vez que se carga
            SPSlides.Children.Clear();

            // Any failure in fetching or parsing leaves the slider with no slides and SliderMax
            // unchanged.
            try
            {
                // Obtener slides
                string jsonString = await GameforgeClient.FetchRawTextAsync();
                List<GameLauncherApi.LauncherApi.NewsItem> slides = GameLauncherApi.LauncherApi.NewsItem.FromJsonList(jsonString);

                // Agregar slides
                foreach (var s in slides)
                {
                    SPSlides.Children.Add(new SlideImage(s.Url));
                }

                // Actualizar número de slides
                SliderMax.Text = SPSlides.Children.Count.ToString();
            }
            catch
            {
            }
        }

        private void SVSlides_Loaded(object sender, RoutedEventArgs e)
        {
            // Actualizar número de slide
            SliderMin.Text = (currentSlide + 1).ToString();

            // Actualizar contador de slides
            SliderMax.Text = SPSlides.Children.Count.ToString();

            // Iniciar carrusel
            DispatcherTimer timer = new DispatcherTimer();
            // The timer fires only once. The handler stops it and then calls SVSlides_Loaded
            // again, which creates and starts a new timer with the same interval.
            timer.Interval = TimeSpan.FromMilliseconds(Settings.Default.SliderTimeMilliseconds);
            timer.Start();
            timer.Tick += delegate
            {
                timer.Stop();

                // Si es el último slide en cola, girar hacia la izquierda
                if (currentSlide >= SPSlides.Children.Count - 1)
                {
                    nextSlideDirection = false;
                    currentSlide = currentSlide - 1;
                    MoveToSlide(currentSlide, 500);
                }

                // Si es el primer slide en cola, girar hacia la derecha
                else if (currentSlide <= 0)
                {
                    nextSlideDirection = true;
                    currentSlide = currentSlide + 1;
                    MoveToSlide(currentSlide, 500);
                }

                // Si el slide está en medio de la cola, avanzar o retroceder
                else
                {
                    // Avanzar
                    if (nextSlideDirection)
                    {
                        currentSlide = currentSlide + 1;
                    }

                    // Retroceder
                    else
                    {
                        currentSlide = currentSlide - 1;
                    }

                    // Mover slide
                    MoveToSlide(currentSlide, 500);
                }

            // Llamar nuevamente para reiniciar el contador
            SVSlides_Loaded(sender, e);
            };
        }

        // Butón de previó
        private void SliderBtnLeft_Click(object sender, RoutedEventArgs e)
        {
            // The buttons stop at the first and last slide and do not restart the timer, which
            // keeps its own direction flag.
            if (currentSlide > 0)
            {
                currentSlide = currentSlide - 1;
                MoveToSlide(currentSlide, 500);
            }
        }

        // Botón de siguiente
        private void SliderBtnRight_Click(object sender, RoutedEventArgs e)
        {
            if (currentSlide < SPSlides.Children.Count - 1)
            {
                currentSlide = currentSlide + 1;
                MoveToSlide(currentSlide, 500);
            }
        }

        // Método para mostrar el slide actual
        public void MoveToSlide(int index, int milliseconds)
        {
            // If the index has no slide, the exception is swallowed and no scroll happens, but the
            // finally block still fades the banner in.
            try
            {
                // Valor de inicio: Compensación horizontal de "SVSlides"
                double from = (double)SVSlides.GetValue(SmoothHScrollViewer.MyOffsetProperty);

                // Valor final: Posición horizontal del slide deseado
                double to = System.Windows.Media.VisualTreeHelper.GetOffset(SPSlides.Children[index]).X;

                // Animar
                DoubleAnimation animation = new DoubleAnimation(from, to, new System.Windows.Duration(TimeSpan.FromMilliseconds(milliseconds)));
                SVSlides.BeginAnimation(SmoothHScrollViewer.MyOffsetProperty, animation);

                // Actualizar número de slide
                SliderMin.Text = (currentSlide + 1).ToString();
            }
            catch { return; }
            finally
            {
                // Animacion de aparicion
                ElementAnimator.FadeIn(SlideBanner, 1500);
            }
        }
    }
}
