// Part of the web API stand-in (see Program.cs): the end-to-end encryption key bundles, kept per
// user in memory. "POST api/v1/e2ee/preKeyBundles" (PreKeyBundleRequest) keeps the bundles the
// caller (by its token) uploads; "GET api/v1/e2ee/preKeyBundles/{user id}" hands out one of that
// user's bundles, each once, as Signal servers hand out one-time prekeys (PreKeyBundleResponse;
// 404 when none is left); "GET api/v1/e2ee/identities/my" answers the identity key of the
// caller's bundles (GetPublicIdentityResponse). Bundles with another identity key than the kept
// ones replace them, and the other users who uploaded keys are told (UserIdentityChanged on the
// hub) to drop their session with that user. Answers are in the form the app's client reads
// (Newtonsoft: the data objects' property names, keys as Base64).
using System.Text.Json;
using Microsoft.AspNetCore.SignalR;

namespace Stubs.WebApi
{
    public class PreKeyBundles
    {
        /// <summary>PreKeyBundleSdo (Eltaria.Signal.Common), as the app sends and reads it.</summary>
        public record PreKeyBundleSdo(uint Id, uint DeviceId, byte[] IdentityKey, uint RegistrationId, byte[] PreKey,
            uint SignedPreKeyId, byte[] SignedPreKey, byte[] SignedPreKeySignature);

        public record PreKeyBundleRequest(List<PreKeyBundleSdo> Bundles);

        private class Kept
        {
            public byte[] IdentityKey;
            public readonly Queue<PreKeyBundleSdo> Bundles = new();
        }

        private readonly Dictionary<Guid, Kept> _kept = new();

        public static void Map(WebApplication app)
        {
            var users = app.Services.GetRequiredService<Users>();
            var keys = app.Services.GetRequiredService<PreKeyBundles>();
            var hub = app.Services.GetRequiredService<IHubContext<ChatHub>>();

            app.MapPost("api/v1/e2ee/preKeyBundles", async (HttpContext context) =>
            {
                if (users.ByToken(context) is not { } user)
                    return Results.Unauthorized();
                var request = JsonSerializer.Deserialize<PreKeyBundleRequest>((string)context.Items["body"], JsonSerializerOptions.Web);
                var bundles = request?.Bundles ?? new List<PreKeyBundleSdo>();
                var others = new List<Guid>();
                lock (keys._kept)
                {
                    var kept = keys._kept.TryGetValue(user.Id, out var found) ? found : keys._kept[user.Id] = new Kept();
                    foreach (var bundle in bundles)
                    {
                        if (kept.IdentityKey != null && !kept.IdentityKey.SequenceEqual(bundle.IdentityKey))
                        {
                            kept.Bundles.Clear();
                            others = keys._kept.Keys.Where(id => id != user.Id).ToList();
                        }

                        kept.IdentityKey = bundle.IdentityKey;
                        kept.Bundles.Enqueue(bundle);
                    }
                }

                foreach (var other in others)
                {
                    var changed = JsonSerializer.Serialize(new { ReceivingUserId = other, ChangingIdentityUserId = user.Id });
                    await hub.Clients.Group(ChatHub.GroupName(0, other)).SendAsync("receiveMessage", "UserIdentityChanged", changed);
                }

                // ControllerResponsePcl.
                return Results.Json(new { Success = true, Code = 0, Message = "" }, Answers.Pascal);
            });

            app.MapGet("api/v1/e2ee/preKeyBundles/{name}", (HttpContext context, string name) =>
            {
                if (users.ByToken(context) == null)
                    return Results.Unauthorized();
                lock (keys._kept)
                {
                    if (!Guid.TryParse(name, out var id) || !keys._kept.TryGetValue(id, out var kept) || kept.Bundles.Count == 0)
                        return Results.NotFound();
                    return Results.Json(new { Bundle = kept.Bundles.Dequeue() }, Answers.Pascal);
                }
            });

            // With no bundles kept for the caller (the stand-in restarted since it uploaded), the
            // identity is empty: not the app's, so the app uploads its bundles anew.
            app.MapGet("api/v1/e2ee/identities/my", (HttpContext context) =>
            {
                if (users.ByToken(context) is not { } user)
                    return Results.Unauthorized();
                lock (keys._kept)
                    return Results.Json(new { Identity = keys._kept.GetValueOrDefault(user.Id)?.IdentityKey ?? Array.Empty<byte>() }, Answers.Pascal);
            });
        }
    }
}
