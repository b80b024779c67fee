// Stand-in game server: its settings, read from content/settings.json; tests may change them.
using System.IO;
using System.Text.Json;

namespace GameServer
{
    public sealed class ServerSettings
    {
        public int ResourceVersion { get; set; } = 1;

        public static ServerSettings Load(string contentFolder)
        {
            string file = Path.Combine(contentFolder, "settings.json");
            return File.Exists(file) ? JsonSerializer.Deserialize<ServerSettings>(File.ReadAllText(file)) : new ServerSettings();
        }
    }
}
