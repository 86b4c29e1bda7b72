// Part of the web API stand-in (see Program.cs): the blob store media are uploaded to, which is
// the stand-in itself. A new upload's container ("GET api/v1/Media/GetNewUploadInfos") is its
// "blobs/chat" path; the SAS key ("POST api/v1/Media/GetSasKey") is the blob's own address, with a
// signature the stand-in does not check. The blob calls of Azure's client on it are answered as the
// store answers them, in memory while the stand-in runs: a put blob keeps the blob sent, a put block
// (comp=block) keeps the block under its id, a put block list (comp=blocklist) makes the blob of
// the blocks it names, in its order, and a GET of the blob's address serves it. Finalizing an upload
// ("POST api/v1/Media/FinalizeMediaSubmission") answers the media of that blob: the request's media
// id, its technical file name as the media's short name, the blob's address; a chat file's download
// address ("GET api/v1/Chat/Files/{short}/DownloadUrl") and a picture's CDN address
// ("cdn/media/display/{short}/{size}") give that blob.
// Answers are in the form the app's client reads (Newtonsoft: the data objects' property names).
using System.Text.Json;
using System.Xml.Linq;
using Microsoft.AspNetCore.Http.HttpResults;
using Microsoft.AspNetCore.StaticFiles;

namespace Stubs.WebApi
{
    public static class Blobs
    {
        private const string Container = "blobs/chat";

        private static readonly FileExtensionContentTypeProvider ContentTypes = new();

        // Each blob's blocks put and not yet committed, and each committed blob, by path.
        private static readonly Dictionary<string, Dictionary<string, byte[]>> Blocks = new(StringComparer.OrdinalIgnoreCase);
        private static readonly Dictionary<string, byte[]> Kept = new(StringComparer.OrdinalIgnoreCase);

        public static void Map(WebApplication app, Uri root)
        {
            var container = new Uri(root, Container).ToString();
            app.MapGet("api/v1/Media/GetNewUploadInfos", () =>
                Results.Json(new { Success = true, UploadInfos = new { ContainerEndpoint = container } }, Answers.Pascal));
            app.MapPost("api/v1/Media/GetSasKey", (HttpContext context) =>
            {
                var infos = JsonSerializer.Deserialize<JsonElement>((string)context.Items["body"]);
                var endpoint = infos.GetProperty("MediaEndpoint").GetString();
                return Results.Json(new { Success = true, UploadInfos = new { ContainerEndpoint = container, MediaEndpoint = endpoint, SasKey = endpoint + "?sig=stand-in" } },
                    Answers.Pascal);
            });
            app.MapPut("blobs/{**path}", async (HttpContext context, string path) =>
            {
                var body = new MemoryStream();
                await context.Request.Body.CopyToAsync(body);
                body.Position = 0;
                var query = context.Request.Query;
                lock (Kept)
                {
                    if (query["comp"] == "block")
                        (Blocks.TryGetValue(path, out var put) ? put : Blocks[path] = new())[query["blockid"]] = body.ToArray();
                    else if (query["comp"] == "blocklist" && Blocks.Remove(path, out var blocks))
                        Kept[path] = XDocument.Load(body).Root.Elements().SelectMany(id => blocks[id.Value]).ToArray();
                    else if (query["comp"].Count == 0)
                        Kept[path] = body.ToArray();
                }

                return Results.StatusCode(StatusCodes.Status201Created);
            });
            app.MapGet("blobs/{**path}", (string path) => Blob(path));
            app.MapGet("cdn/media/display/{media}/{size}", (string media) => Blob($"chat/{media}"));
            app.MapPost("api/v1/Media/FinalizeMediaSubmission", (HttpContext context) =>
            {
                var media = JsonSerializer.Deserialize<JsonElement>((string)context.Items["body"]);
                var name = media.GetProperty("TechnicalFileName").GetString();
                ContentTypes.TryGetContentType(name, out var type);
                return Results.Json(new { Success = true, MediaUrl = $"{container}/{name}", Media = new { Id = media.GetProperty("MediaId").GetGuid(), Short = name, MimeType = type } },
                    Answers.Pascal);
            });
            app.MapGet("api/v1/Chat/Files/{media}/DownloadUrl", (string media) => Blob($"chat/{media}") is NotFound ? Results.NotFound()
                : Results.Json(new { Success = true, DocumentDownloadUrl = $"{container}/{media}", DocumentViewUrl = $"{container}/{media}" }, Answers.Pascal));
        }

        /// <summary>The blob kept at the path, of the type its extension tells; 404 without one.</summary>
        private static IResult Blob(string path)
        {
            lock (Kept)
            {
                if (!Kept.TryGetValue(path, out var content))
                    return Results.NotFound();
                return Results.Bytes(content, ContentTypes.TryGetContentType(path, out var type) ? type : "application/octet-stream");
            }
        }
    }
}
