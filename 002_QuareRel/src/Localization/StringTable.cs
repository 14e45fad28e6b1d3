/*
 * Holds every user-facing text as one array per key. It picks the entry for
 * AppState.CurrentLanguage, using that enum value directly as the array index. PickVariant serves
 * display. IsAnyVariant tells whether a text already shown came from a key, whatever language was
 * active when it was set. Both look keys up case-sensitively, so "cancel" and "Cancel" are
 * different keys, and a miscased key falls through to being returned as it is.
 */
using System;
using System.Collections.Generic;
using QuareRel.Shared;

namespace Localization
{
    internal class StringTable
    {
        /// <summary>
        /// One text a language, in the order of LanguageChoice: enUS, zhTW, brPT, it, zhCN, jaJP,
        /// frFR, esES, deDE.
        /// </summary>
        private static readonly Dictionary<string, string[]> Texts = new()
        {
            ["ServerStatusChecking"] = new[] { "Server Checkup...", "伺服器檢查中...", "Verificando o servidor...", "Controllo del server...", "服务器检查中...", "サーバー確認中...", "Vérification du serveur...", "Comprobando el servidor...", "Server wird geprüft..." },
            ["ServerStatusOnline"] = new[] { "Server Online", "伺服器在線", "Servidor online", "Server online", "服务器在线", "サーバーオンライン", "Serveur en ligne", "Servidor en línea", "Server online" },
            ["ServerStatusOffline"] = new[] { "Server Offline", "伺服器離線", "Servidor offline", "Server offline", "服务器离线", "サーバーオフライン", "Serveur hors ligne", "Servidor fuera de línea", "Server offline" },
            ["SliderEmpty"] = new[] { "No banners to show", "沒有可顯示的橫幅", "Nenhum banner para mostrar", "Nessun banner da mostrare", "没有可显示的横幅", "表示するバナーがありません", "Aucune bannière à afficher", "No hay banners que mostrar", "Keine Banner vorhanden" },
            ["Username"] = new[] { "Username", "使用者名稱", "Nome de usuário", "Nome utente", "用户名", "ユーザー名", "Nom d'utilisateur", "Nombre de usuario", "Benutzername" },
            ["YouAreNotLoggedIn"] = new[] { "You are not logged in", "您尚未登入", "Você não está conectado", "Non hai effettuato l'accesso", "您尚未登录", "ログインしていません", "Vous n'êtes pas connecté", "No has iniciado sesión", "Sie sind nicht angemeldet" },
            ["Login"] = new[] { "Log in", "登入", "Entrar", "Accedi", "登录", "ログイン", "Se connecter", "Iniciar sesión", "Anmelden" },
            ["cancel"] = new[] { "Cancel", "取消", "Cancelar", "Annulla", "取消", "キャンセル", "Annuler", "Cancelar", "Abbrechen" },
            ["update_launcher"] = new[] { "Update", "更新", "Atualizar", "Aggiorna", "更新", "更新", "Mettre à jour", "Actualizar", "Aktualisieren" },
            ["launcher_update_left"] = new[] { "A new updater is available. Download it to keep the launcher up to date.", "有新的更新程式可用。請下載以保持啟動器為最新版本。", "Um novo atualizador está disponível. Baixe-o para manter o launcher atualizado.", "È disponibile un nuovo programma di aggiornamento. Scaricalo per mantenere il launcher aggiornato.", "有新的更新程序可用。请下载以保持启动器为最新版本。", "新しいアップデーターがあります。ランチャーを最新に保つためにダウンロードしてください。", "Un nouveau programme de mise à jour est disponible. Téléchargez-le pour garder le lanceur à jour.", "Hay un nuevo actualizador disponible. Descárgalo para mantener el launcher actualizado.", "Ein neuer Updater ist verfügbar. Laden Sie ihn herunter, um den Launcher aktuell zu halten." },
            ["launcher_update_right"] = new[] { "A new launcher version is available. The launcher closes while the updater installs it.", "有新版本的啟動器可用。更新程式安裝期間啟動器將會關閉。", "Uma nova versão do launcher está disponível. O launcher fecha enquanto o atualizador a instala.", "È disponibile una nuova versione del launcher. Il launcher si chiude mentre il programma di aggiornamento la installa.", "有新版本的启动器可用。更新程序安装期间启动器将会关闭。", "新しいバージョンのランチャーがあります。アップデーターがインストールする間、ランチャーは終了します。", "Une nouvelle version du lanceur est disponible. Le lanceur se ferme pendant que le programme de mise à jour l'installe.", "Hay una nueva versión del launcher. El launcher se cierra mientras el actualizador la instala.", "Eine neue Launcher-Version ist verfügbar. Der Launcher wird geschlossen, während der Updater sie installiert." },
            ["ok"] = new[] { "OK", "確定", "OK", "OK", "确定", "OK", "OK", "Aceptar", "OK" },
            ["Website"] = new[] { "Website", "官方網站", "Site", "Sito web", "官方网站", "公式サイト", "Site web", "Sitio web", "Webseite" },
            ["Language"] = new[] { "Language", "語言", "Idioma", "Lingua", "语言", "言語", "Langue", "Idioma", "Sprache" },
            ["GameFilesUpToDate"] = new[] { "Game files are up to date", "遊戲檔案已是最新", "Os arquivos do jogo estão atualizados", "I file di gioco sono aggiornati", "游戏文件已是最新", "ゲームファイルは最新です", "Les fichiers du jeu sont à jour", "Los archivos del juego están actualizados", "Die Spieldateien sind aktuell" }
        };

        /// <summary>
        /// A key the table doesn't hold comes back as it is.
        /// </summary>
        public static string PickVariant(string key)
        {
            // The enum value is the index. With deDE, value 8, the key "Username" gives
            // "Benutzername". An unknown key such as "1234" comes back unchanged in every
            // language.
            return Texts.TryGetValue(key, out string[] texts) ? texts[(int)AppState.CurrentLanguage] : key;
        }

        /// <summary>
        /// Whether the text is the key's text in any of the languages.
        /// </summary>
        public static bool IsAnyVariant(string key, string text)
        {
            // An unknown key gives false. The match is exact and case-sensitive. Some entries
            // repeat across languages, such as "Server online" for it and deDE, so a match does
            // not tell which language the text was in.
            return Texts.TryGetValue(key, out string[] texts) && Array.IndexOf(texts, text) >= 0;
        }
    }
}
