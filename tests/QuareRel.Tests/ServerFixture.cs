/*
 * Starts one server on a free loopback port for every test class in the "Server" collection. It
 * serves a private copy of the test data folder and points the launcher's website and game-folder
 * settings at it before any test runs. xUnit runs a collection's classes one at a time, so they
 * can change the shared copy and settings in turn.
 */
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using GameServer;
using QuareRel.Properties;
using Xunit;

namespace QuareRel.Tests
{
    [CollectionDefinition("Server")]
    public class ServerCollection : ICollectionFixture<ServerFixture>
    {
    }

    /// <summary>
    /// The stand-in server on a free loopback port, over its own copy of the data folder, with the
    /// launcher's settings pointed at it.
    /// </summary>
    public class ServerFixture : IDisposable
    {
        public readonly string Url;
        public readonly string DataFolder = Directory.CreateTempSubdirectory().FullName;
        private readonly Server server;

        public ServerFixture()
        {
            string source = Path.Combine(AppContext.BaseDirectory, "data");
            foreach (string file in Directory.GetFiles(source, "*", SearchOption.AllDirectories))
            {
                string target = Path.Combine(DataFolder, Path.GetRelativePath(source, file));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                File.Copy(file, target);
            }
            Url = $"http://127.0.0.1:{FreePort()}/";
            server = new Server(Url, DataFolder);
            Settings.Default["UrlWebsite"] = Url;
            Settings.Default["UrlGameFolder"] = Url + "game";
        }

        public static int FreePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            // Port 0 lets the system pick an unused port, which is read back before the listener
            // is released.
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return port;
        }

        public void Dispose()
        {
            // The server stops before its folder is deleted.
            server.Dispose();
            Directory.Delete(DataFolder, true);
        }
    }
}
