// Stand-in game server on 127.0.0.1 (ASP.NET Core), startable in-process by the tests and the example.
using System;
using System.IO;
using System.Linq;
using System.Collections.Concurrent;
using System.Text;
using System.Threading.Tasks;
using Microsoft.AspNetCore.Builder;
using Microsoft.AspNetCore.Hosting;
using Microsoft.AspNetCore.Http;
using Microsoft.Extensions.Logging;

namespace GameServer
{
    public sealed class GameServer : IAsyncDisposable
    {
        // The key GameManager.RemoteLog encrypts with.
        const string RemoteLogKey = "REMOTE_LOG_KEY";

        readonly WebApplication _app;

        public ServerSettings Settings { get; private set; }
        public ResourceFiles Resources { get; private set; }
        public GameSocket Socket { get; private set; }

        // The remote log lines received, decrypted.
        public ConcurrentQueue<string> Logs { get; private set; } = new ConcurrentQueue<string>();

        // The base URL, ending with "/".
        public string Url { get; private set; }
        public string ResUrl { get { return Url + "res/"; } }
        public Uri GameUri { get { return new Uri(Url.Replace("http://", "ws://") + "game"); } }

        GameServer(WebApplication app, ServerSettings settings, ResourceFiles resources)
        {
            _app = app;
            Settings = settings;
            Resources = resources;
            Socket = new GameSocket();
        }

        // Starts on the given port, or a free one with 0.
        public static GameServer Start(int port = 0, string contentFolder = null)
        {
            contentFolder = contentFolder ?? Path.Combine(AppContext.BaseDirectory, "content");
            WebApplicationBuilder builder = WebApplication.CreateBuilder();
            builder.Logging.ClearProviders();
            builder.WebHost.UseUrls("http://127.0.0.1:" + port);
            WebApplication app = builder.Build();
            GameServer server = new GameServer(app, ServerSettings.Load(contentFolder), new ResourceFiles(Path.Combine(contentFolder, "res")));

            app.MapGet("/", () => server.Router());
            app.UseWebSockets();
            app.Map("/game", async (HttpContext context) =>
            {
                if (!context.WebSockets.IsWebSocketRequest) { context.Response.StatusCode = 400; return; }
                await server.Socket.Serve(await context.WebSockets.AcceptWebSocketAsync());
            });
            app.MapPost("/push", async (HttpRequest request) =>
            {
                await server.Socket.Push(await new StreamReader(request.Body).ReadToEndAsync());
                return Results.Ok();
            });
            app.MapPost("/log", async (HttpRequest request) =>
            {
                MemoryStream body = new MemoryStream();
                await request.Body.CopyToAsync(body);
                string text = Encoding.UTF8.GetString(RC4.Decrypt(Encoding.UTF8.GetBytes(RemoteLogKey), body.ToArray()));
                Console.WriteLine("[remote log] " + text);
                server.Logs.Enqueue(text);
                return Results.Ok();
            });
            app.MapPost("/drop", () => { server.Socket.Drop(); return Results.Ok(); });
            app.MapGet("/res/{file}", (string file) => server.ServeResource(file));
            string files = Path.GetFullPath(Path.Combine(contentFolder, "files"));
            app.MapGet("/files/{*path}", (string path) =>
            {
                string full = Path.GetFullPath(Path.Combine(files, path));
                return full.StartsWith(files) && File.Exists(full) ? Results.File(full, "application/octet-stream") : Results.NotFound();
            });

            app.StartAsync().GetAwaiter().GetResult();
            server.Url = app.Urls.First().TrimEnd('/') + "/";
            return server;
        }

        // The router JSON that Main.LoadRouter reads, built from this server's URL and settings.
        IResult Router()
        {
            ServerSettings s = Settings;
            if (s.RouterStatus != 200) return Results.StatusCode(s.RouterStatus);
            if (s.RouterBody != null) return Results.Text(s.RouterBody, "application/json");
            return Results.Json(new
            {
                data = new
                {
                    message = s.Message,
                    force_update = new { update = s.ForceUpdate, version = s.ClientVersion, update_url = s.UpdateUrl },
                    url = Url,
                    resource_url = Url + s.ResourcePath,
                    resource_version = s.ResourceVersion,
                    language = s.Language,
                    r18 = s.R18,
                    login_type = s.LoginType,
                    in_review = s.InReview,
                    logs_url = Url + "log",
                },
            });
        }

        // The manifest bundle and hash map are named "<prefix>_<platform>_<resource version>".
        IResult ServeResource(string file)
        {
            string stem = Path.GetFileNameWithoutExtension(file);
            string ext = Path.GetExtension(file);
            bool isManifest = stem.EndsWith("_" + Settings.ResourceVersion);
            if (ext == ".unity3d")
            {
                byte[] bundle = isManifest ? Resources.ManifestBundle : Resources.GetBundle(stem);
                if (!isManifest && Array.Exists(Settings.BrokenBundles, b => Resources.HashNameOf(b) == stem)) bundle = null;
                return bundle == null ? Results.NotFound() : Results.Bytes(bundle, "application/octet-stream");
            }
            if (ext == ".txt" && isManifest) return Results.Text(Resources.HashMap(Settings.WrongCrcBundles));
            return Results.NotFound();
        }

        public async ValueTask DisposeAsync()
        {
            Socket.Drop();
            await _app.StopAsync();
            await _app.DisposeAsync();
        }
    }
}
