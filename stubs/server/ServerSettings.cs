// Stand-in game server: its settings, read from content/settings.json. Tests and the example may
// change them while the server runs; each request reads them anew.
using System.IO;
using System.Text.Json;

namespace GameServer
{
    public sealed class ServerSettings
    {
        public int ResourceVersion { get; set; } = 1;

        // The router's answer: its status, and a body that replaces the built JSON when set.
        public int RouterStatus { get; set; } = 200;
        public string RouterBody { get; set; }

        // The router's data: a non-empty message blocks the boot; force_update asks for a new client.
        public string Message { get; set; } = string.Empty;
        public bool ForceUpdate { get; set; }
        public string ClientVersion { get; set; } = "1.0.0";
        public string UpdateUrl { get; set; } = "https://example.invalid/update";
        public string Language { get; set; } = "ja";
        public bool R18 { get; set; }
        public int LoginType { get; set; }
        public bool InReview { get; set; }

        // Resource files under another path than res/ (a wrong one makes the resource setup fail),
        // bundles whose files are answered 404 though the hash map lists them, and bundles that the
        // hash map lists with a crc that does not match their bytes.
        public string ResourcePath { get; set; } = "res/";
        public string[] BrokenBundles { get; set; } = new string[0];
        public string[] WrongCrcBundles { get; set; } = new string[0];

        public static ServerSettings Load(string contentFolder)
        {
            string file = Path.Combine(contentFolder, "settings.json");
            return File.Exists(file) ? JsonSerializer.Deserialize<ServerSettings>(File.ReadAllText(file)) : new ServerSettings();
        }
    }
}
