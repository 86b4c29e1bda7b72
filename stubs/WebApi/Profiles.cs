// Part of the web API stand-in (see Program.cs): the profile settings users save while it runs, in
// memory. "POST api/v1/UserProfiles/SaveMarkReadPost" (a SaveMarkReadPostRequest) keeps the caller's
// MarkReadPost and is answered from the data folder; a user's detail ("GET
// api/v1/Users/{id}/detail/{sections}") is the data folder's, its ProfileSettings giving what that
// user saved.
using System.Text.Json.Nodes;

namespace Stubs.WebApi
{
    public static class Profiles
    {
        private static readonly Dictionary<Guid, bool> MarkReadPost = new();

        public static void Map(WebApplication app, RequestDelegate fromData)
        {
            app.MapPost("api/v1/UserProfiles/SaveMarkReadPost", (HttpContext context, Users users) =>
            {
                var saved = JsonNode.Parse((string)context.Items["body"])?["MarkReadPost"]?.GetValue<bool>();
                if (users.ByToken(context) is { } user && saved != null)
                    lock (MarkReadPost)
                        MarkReadPost[user.Id] = saved.Value;
                return fromData(context);
            });
            app.MapGet("api/v1/Users/{id:guid}/detail/{sections}", async (HttpContext context, Guid id) =>
            {
                bool known, saved;
                lock (MarkReadPost)
                    known = MarkReadPost.TryGetValue(id, out saved);
                if (!known)
                {
                    await fromData(context);
                    return;
                }

                // The data folder's answer, with the saved setting in its detail page.
                var response = context.Response.Body;
                using var answer = new MemoryStream();
                context.Response.Body = answer;
                await fromData(context);
                context.Response.Body = response;
                if (context.Response.StatusCode != StatusCodes.Status200OK || JsonNode.Parse(answer.ToArray()) is not JsonObject json || json["UserDetailPage"] is not JsonObject page)
                {
                    await response.WriteAsync(answer.ToArray());
                    return;
                }

                page["ProfileSettings"] ??= new JsonObject();
                page["ProfileSettings"]["MarkReadPost"] = saved;
                await context.Response.WriteAsync(json.ToJsonString());
            });
        }
    }
}
