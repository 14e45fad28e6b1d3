using System;
using System.Windows;
using System.Windows.Controls;
using GameforgeAuth;

namespace QuareRel.Controls;

public partial class News : UserControl
{
    public News()
    {
        InitializeComponent();
    }

    /// <summary>
    /// Runs on every Loaded event, so the list is cleared first to avoid duplicates on reload. Any
    /// exception from fetching or parsing adds one fallback article, and articles added before the
    /// failure stay.
    /// </summary>
    private async void OnLoaded(object sender, RoutedEventArgs e)
    {
        // Очистка всех имеющихся статей.
        SPArticles.Children.Clear();

        // Попытаться получить новости с сервера. Ошибка приравнивается к отсутствию доступа к сети.
        try
        {
            // Получить новости с сервера. 
            var response = await GameforgeClient.FetchTextOrEmptyAsync();

            // Основные действия с полученым ответом: десериализация и запись в список.
            foreach (var news in GameLauncherApi.LauncherApi.NewsItem.FromJsonList(response))
            {
                // Предпологаемая статья к внесению.
                var article = new Article(news.Title, news.Url);

                // Добавление статьи.
                SPArticles.Children.Add(article);
            }
        }

        // В случае, если новости не были загружены, то выдать сообщение об ошибке.
        catch
        {
            // Шаблон аномалии сети.
            var article = new Article(Resources2.ResourceStrings.L2D8kyHLX4(1777913415 ^ -2028706977 ^ -286472818), Resources2.ResourceStrings.L2D8kyHLX4(~-69287327 ^ 69293392));

            // Добавление статьи.
            SPArticles.Children.Add(article);
        }
    }
}
