// Stand-in for the game's web server, to try and test the launcher without it. It answers the
// launcher's web API from the files of a data folder, read anew at each request: api/news, api/banners,
// api/status and api/version from JSON files, where "{base}" becomes this server's address; api/login
// against users.json; game, the patch list of the files below game/; and any file below files/ and
// game/.
// Start: GameServer [address, default http://127.0.0.1:5080/] [data folder, default data].
using System;
using System.IO;
using System.Linq;
using System.Net;
using System.Security.Cryptography;
using System.Text;
using System.Text.Json.Nodes;
using System.Threading;
using System.Threading.Tasks;

namespace GameServer
{
    public class Server : IDisposable
    {
        private readonly HttpListener listener = new HttpListener();
        private readonly string dataFolder;

        public Server(string address, string dataFolder)
        {
            this.dataFolder = dataFolder;
            listener.Prefixes.Add(address);
            listener.Start();
            Task.Run(Listen);
        }

        public static void Main(string[] args)
        {
            string address = args.Length > 0 ? args[0] : "http://127.0.0.1:5080/";
            new Server(address, args.Length > 1 ? args[1] : "data");
            Console.WriteLine($"Listening on {address}");
            Thread.Sleep(Timeout.Infinite);
        }

        private async Task Listen()
        {
            while (listener.IsListening)
            {
                HttpListenerContext context;
                try
                {
                    context = await listener.GetContextAsync();
                }
                catch (Exception) when (!listener.IsListening)
                {
                    return;
                }
                _ = Task.Run(() => Answer(context));
            }
        }

        private void Answer(HttpListenerContext context)
        {
            HttpListenerResponse response = context.Response;
            string path = Uri.UnescapeDataString(context.Request.Url.AbsolutePath).Trim('/');
            string baseUrl = context.Request.Url.GetLeftPart(UriPartial.Authority) + "/";
            try
            {
                byte[] body;
                if (path == "api/login" && context.Request.HttpMethod == "POST")
                {
                    using var reader = new StreamReader(context.Request.InputStream);
                    body = Json(LogIn(JsonNode.Parse(reader.ReadToEnd())).ToJsonString());
                }
                else if (path is "api/news" or "api/banners" or "api/status" or "api/version")
                {
                    body = Json(File.ReadAllText(DataPath(path[4..] + ".json")).Replace("{base}", baseUrl));
                }
                else if (path == "game")
                {
                    body = Json(PatchList(baseUrl).ToJsonString());
                }
                else if (path.StartsWith("files/") || path.StartsWith("game/"))
                {
                    body = File.ReadAllBytes(DataPath(path));
                }
                else
                {
                    throw new FileNotFoundException(path);
                }
                response.OutputStream.Write(body);
            }
            catch (Exception e) when (e is FileNotFoundException or DirectoryNotFoundException)
            {
                response.StatusCode = 404;
            }
            response.Close();

            byte[] Json(string text)
            {
                response.ContentType = "application/json";
                return Encoding.UTF8.GetBytes(text);
            }
        }

        private string DataPath(string path)
        {
            return Path.Combine(dataFolder, path);
        }

        /// <summary>
        /// Every file below game/, by its path there, with its size, last-write time and MD5 hash.
        /// </summary>
        private JsonArray PatchList(string baseUrl)
        {
            string folder = DataPath("game");
            var list = new JsonArray();
            foreach (string file in Directory.GetFiles(folder, "*", SearchOption.AllDirectories).Order())
            {
                string name = Path.GetRelativePath(folder, file).Replace('\\', '/');
                using FileStream stream = File.OpenRead(file);
                list.Add(new JsonObject
                {
                    ["name"] = name,
                    ["url"] = baseUrl + "game/" + name,
                    ["size"] = stream.Length,
                    ["mtime"] = new DateTimeOffset(File.GetLastWriteTimeUtc(file)).ToUnixTimeSeconds(),
                    ["hash"] = Convert.ToHexStringLower(MD5.HashData(stream))
                });
            }
            return list;
        }

        /// <summary>
        /// A user of users.json with that password gets a new token for an hour and the user's
        /// fields but the password as its account.
        /// </summary>
        private JsonObject LogIn(JsonNode request)
        {
            JsonNode user = JsonNode.Parse(File.ReadAllText(DataPath("users.json"))).AsArray()
                .FirstOrDefault(u => (string)u["username"] == (string)request["username"] && (string)u["password"] == (string)request["password"]);
            if (user == null)
            {
                return new JsonObject { ["authenticated"] = false, ["message"] = "Wrong user name or password." };
            }
            JsonObject account = user.DeepClone().AsObject();
            account.Remove("password");
            DateTimeOffset now = DateTimeOffset.UtcNow;
            return new JsonObject
            {
                ["authenticated"] = true,
                ["created"] = now.ToString("o"),
                ["expiration"] = now.AddHours(1).ToString("o"),
                ["acessToken"] = Guid.NewGuid().ToString("N"),
                ["account"] = account,
                ["message"] = "Welcome, " + account["username"] + "."
            };
        }

        public void Dispose()
        {
            listener.Close();
        }
    }
}
