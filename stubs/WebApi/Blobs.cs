// Part of the web API stand-in (see Program.cs): the blob store media are uploaded to, which is
// the stand-in itself. A new upload's container ("GET api/v1/Media/GetNewUploadInfos") is its
// "blobs/chat" path; the SAS key ("POST api/v1/Media/GetSasKey") is the blob's own address, with a
// signature the stand-in does not check; the blob calls of Azure's client on it (put block, put
// block list) are taken with 201 Created, as the store answers them, the content kept nowhere.
// Answers are in the form the app's client reads (Newtonsoft: the data objects' property names).
using System.Text.Json;

namespace Stubs.WebApi
{
    public static class Blobs
    {
        public static void Map(WebApplication app, Uri root)
        {
            var container = new Uri(root, "blobs/chat").ToString();
            app.MapGet("api/v1/Media/GetNewUploadInfos", () =>
                Results.Json(new { Success = true, UploadInfos = new { ContainerEndpoint = container } }, new JsonSerializerOptions()));
            app.MapPost("api/v1/Media/GetSasKey", async (HttpContext context) =>
            {
                var infos = await JsonSerializer.DeserializeAsync<JsonElement>(context.Request.Body);
                var endpoint = infos.GetProperty("MediaEndpoint").GetString();
                return Results.Json(new { Success = true, UploadInfos = new { ContainerEndpoint = container, MediaEndpoint = endpoint, SasKey = endpoint + "?sig=stand-in" } },
                    new JsonSerializerOptions());
            });
            app.MapPut("blobs/{**path}", () => Results.StatusCode(StatusCodes.Status201Created));
        }
    }
}
