// Stand-in for the company's server (web API, search API, functions, web hook and chat hub), which
// can't be had here: a plain ASP.NET Core program, not a rebuild of it. It listens at the root the
// app's GlobalConfiguration gives (ELTARIA_SERVER_URL, default http://127.0.0.1:5080/) and answers
// each request with the file of its data folder for the request's method and path: "POST
// /api/v1/Authentication/sign-in" is answered by DATADIR/POST/Authentication/sign-in.json (or a file
// of that exact name), case ignored, the web API's "api/v1/" left out of the path; a folder named
// "_" (a file "_.json" for the last segment) stands for any one segment, and a file
// NAME@KEY=VALUE.json answers first for a query or a JSON body holding KEY=VALUE. A file NAME.error
// answers 400 with its text, the server's error code. A user's own folder, DATADIR/users/NAME/, is
// looked in first. Without such a file the answer is 404. An address of the stand-in in a JSON answer
// is written at the default root (http://127.0.0.1:5080/) and given at the root the stand-in listens
// at. Each request is printed on one line: method, path and query, body (a body that is no text, by
// its size).
// Users (DATADIR/users.json) are told apart by the token their sign-in answer gave them (the
// bearer of a request or the hub's access token), before that by their e-mail in the request.
// The chat hub (ChatHub) relays for real, the end-to-end key bundles (PreKeyBundles) are kept
// per user, media uploads go to the stand-in as their blob store (Blobs), the chat rooms
// created are kept (Rooms), and so is the read-posts setting a user saves (Profiles).
// Usage: dotnet run --project stubs/WebApi -- [DATADIR] (default: the data folder beside this file).
using System.Text.Json;
using Stubs.WebApi;

var dataDir = Path.GetFullPath(args.Length > 0 ? args[0] : Path.Combine(AppContext.BaseDirectory, "../../../data"));
var root = Environment.GetEnvironmentVariable("ELTARIA_SERVER_URL");
var rootUri = new Uri(string.IsNullOrWhiteSpace(root) ? Answers.DefaultRoot : root);

var builder = WebApplication.CreateBuilder();
builder.Logging.ClearProviders();
builder.WebHost.UseUrls($"{rootUri.Scheme}://{rootUri.Host}:{rootUri.Port}");
builder.Services.AddSingleton(new Users(dataDir));
builder.Services.AddSingleton<PreKeyBundles>();
builder.Services.AddSignalR();

var app = builder.Build();
if (rootUri.AbsolutePath != "/")
    app.UsePathBase(rootUri.AbsolutePath.TrimEnd('/'));
var users = app.Services.GetRequiredService<Users>();

// Each request printed, the hub's among them.
app.Use(async (context, next) =>
{
    context.Request.EnableBuffering();
    var body = await new StreamReader(context.Request.Body).ReadToEndAsync();
    context.Request.Body.Position = 0;
    context.Items[nameof(body)] = body;
    body = body.ReplaceLineEndings(" ");
    // A body that is no text (a file uploaded) is told by its size.
    if (body.Any(c => char.IsControl(c) && c != '\t'))
        body = $"({context.Request.ContentLength ?? context.Request.Body.Length} bytes)";
    Console.WriteLine($"{context.Request.Method} {context.Request.Path}{context.Request.QueryString} {(body.Length > 400 ? body[..400] + "..." : body)}".TrimEnd());
    await next();
});

app.MapHub<ChatHub>("/signalr/eltaria");
PreKeyBundles.Map(app);
Blobs.Map(app, rootUri);
// The hub and the key routes answer here, before the data folder's fallback below.
// Every other request, whatever its method, is answered from the data folder.
RequestDelegate fromData = async context =>
{
    var request = context.Request;
    var body = (string)context.Items["body"];
    var user = users.ByToken(context) ?? users.ByMention(request.QueryString.ToString(), body);
    var query = request.Query.Select(q => $"{q.Key}={q.Value}").Concat(Answers.BodyPairs(body)).ToList();
    var file = Answers.Find(dataDir, user, request.Method, Answers.ApiPath(request.Path), query);
    if (file == null)
    {
        context.Response.StatusCode = StatusCodes.Status404NotFound;
        return;
    }

    if (file.EndsWith(".error", StringComparison.OrdinalIgnoreCase))
        context.Response.StatusCode = StatusCodes.Status400BadRequest;
    if (!file.EndsWith(".json", StringComparison.OrdinalIgnoreCase))
    {
        context.Response.ContentType = "application/octet-stream";
        await context.Response.SendFileAsync(file);
        return;
    }

    // Addresses of the stand-in itself are written in the data at the default root.
    context.Response.ContentType = "application/json";
    await context.Response.WriteAsync((await File.ReadAllTextAsync(file)).Replace(Answers.DefaultRoot, rootUri.ToString()));
};
Rooms.Map(app, fromData);
Profiles.Map(app, fromData);
app.MapFallback("{*path}", fromData);

Console.WriteLine($"web API stand-in at {rootUri}, answering from {dataDir}");
app.Run();

namespace Stubs.WebApi
{
    /// <summary>
    /// Finds the data folder's file that answers a request.
    /// </summary>
    public static class Answers
    {
        public const string DefaultRoot = "http://127.0.0.1:5080/";

        /// <summary>The answers' property names as the data objects have them (the app's client reads them so).</summary>
        public static readonly JsonSerializerOptions Pascal = new();

        /// <summary>
        /// The path a request's answer is filed under: the web API's "api/v1/" is left out, at the
        /// start or after the root's first folder (the functions' "functions/api/v1/...").
        /// </summary>
        public static string ApiPath(string path)
        {
            var segments = path.Trim('/').Split('/', StringSplitOptions.RemoveEmptyEntries).ToList();
            for (var i = 0; i <= 1 && i + 1 < segments.Count; i++)
            {
                if (segments[i].Equals("api", StringComparison.OrdinalIgnoreCase) && segments[i + 1].StartsWith('v'))
                {
                    segments.RemoveRange(i, 2);
                    break;
                }
            }

            return string.Join('/', segments.Select(Uri.UnescapeDataString));
        }

        /// <summary>The user's own answer (DATADIR/users/NAME) first, else the data folder's.</summary>
        public static string Find(string dataDir, Users.User user, string method, string path, IReadOnlyList<string> query) =>
            (user == null ? null : Find(Path.Combine(dataDir, "users", user.Name), method, path, query)) ?? Find(dataDir, method, path, query);

        /// <summary>
        /// The file under DIR/METHOD for the path, each segment matched with its case ignored, a
        /// folder "_" (a file "_.json" for the last) matching any segment; the last segment names the file, with ".json", ".error" or as it
        /// stands, a file "NAME@KEY=VALUE.json" answering first for a query (or body) that holds KEY=VALUE
        /// (a list's next page, say). Null when there is none.
        /// </summary>
        public static string Find(string dir, string method, string path, IReadOnlyList<string> query)
        {
            var segments = path.Split('/', StringSplitOptions.RemoveEmptyEntries);
            return segments.Length == 0 ? null : Find(Child(dir, method, directory: true), segments, 0, query);
        }

        private static string Find(string dir, string[] segments, int index, IReadOnlyList<string> query)
        {
            if (dir == null)
                return null;
            if (index == segments.Length - 1)
                return query.Select(pair => Child(dir, $"{segments[index]}@{pair}.json", directory: false)).FirstOrDefault(f => f != null)
                       ?? Child(dir, segments[index] + ".json", directory: false) ?? Child(dir, segments[index] + ".error", directory: false)
                       ?? Child(dir, segments[index], directory: false)
                       ?? Child(dir, "_.json", directory: false);
            return Find(Child(dir, segments[index], directory: true), segments, index + 1, query)
                   ?? Find(Child(dir, "_", directory: true), segments, index + 1, query);
        }

        /// <summary>
        /// The top-level properties of a JSON object body, as KEY=VALUE (a sign-in's PinCode, say).
        /// </summary>
        public static IEnumerable<string> BodyPairs(string body)
        {
            try
            {
                using var json = JsonDocument.Parse(body);
                return json.RootElement.ValueKind != JsonValueKind.Object ? [] :
                    json.RootElement.EnumerateObject().Where(p => p.Value.ValueKind is not (JsonValueKind.Object or JsonValueKind.Array or JsonValueKind.Null))
                        .Select(p => $"{p.Name}={p.Value}").ToList();
            }
            catch (JsonException)
            {
                return [];
            }
        }

        private static string Child(string dir, string name, bool directory)
        {
            if (!Directory.Exists(dir))
                return null;
            var entries = directory ? Directory.EnumerateDirectories(dir) : Directory.EnumerateFiles(dir);
            return entries.FirstOrDefault(e => Path.GetFileName(e).Equals(name, StringComparison.OrdinalIgnoreCase));
        }
    }

    /// <summary>
    /// The server's users (DATADIR/users.json: each one's name (its folder), first and last name, id,
    /// e-mail, password and the token its sign-in answer hands out).
    /// </summary>
    public class Users
    {
        public record User(string Name, string FirstName, string LastName, Guid Id, string Email, string Password, string Token);

        private readonly List<User> _users;

        /// <summary>The data folder, which the hub reads a room's messages from.</summary>
        public string DataDir { get; }

        public Users(string dataDir)
        {
            DataDir = dataDir;
            var file = Path.Combine(dataDir, "users.json");
            _users = File.Exists(file)
                ? JsonSerializer.Deserialize<List<User>>(File.ReadAllText(file), new JsonSerializerOptions(JsonSerializerDefaults.Web))
                : new List<User>();
        }

        /// <summary>
        /// The token a request carries: its bearer, or the access token the hub's connection
        /// sends in its query.
        /// </summary>
        private static string Token(HttpContext context)
        {
            var header = context.Request.Headers.Authorization.ToString();
            if (header.StartsWith("Bearer ", StringComparison.OrdinalIgnoreCase))
                return header["Bearer ".Length..].Trim();
            return context.Request.Query["access_token"].ToString();
        }

        /// <summary>The user of that id.</summary>
        public User ById(Guid id) => _users.FirstOrDefault(u => u.Id == id);

        /// <summary>The user whose token a request carries.</summary>
        public User ByToken(HttpContext context) =>
            Token(context) is { Length: > 0 } token ? _users.FirstOrDefault(u => u.Token == token) : null;

        /// <summary>
        /// The user whose e-mail a request names (in its query or body), as a sign-in does; a body
        /// that gives a password must give that user's.
        /// </summary>
        public User ByMention(string query, string body)
        {
            var password = Answers.BodyPairs(body).LastOrDefault(p => p.StartsWith("password=", StringComparison.OrdinalIgnoreCase))?["password=".Length..];
            var text = Uri.UnescapeDataString(query) + body;
            return _users.FirstOrDefault(u => text.Contains(u.Email, StringComparison.OrdinalIgnoreCase)
                                              && (string.IsNullOrEmpty(password) || password == u.Password));
        }
    }
}
