/*
 * Sends user text to the web API's moderation endpoint and returns its verdict. Each public method
 * skips blank input by returning null without making a request. Otherwise it builds a
 * blacklist-type request with one named text entry per field and posts it under the UGC or Share
 * category. Request failures are logged and also yield null, so null means either that nothing was
 * checked or that the check failed.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using Eltaria.DataObject.Moderation;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.WebAPI.ApiRequests.Moderation;
using Eltaria.DataObject.WebAPI.ApiResponses.Moderation;
using Eltaria.Mobile.Client.Clients;
using Eltaria.Mobile.Common.Services;

namespace Eltaria.Mobile.Core.Services.Moderation;

public class ModerationService : ServiceBase
{
    private static readonly object Instancelock = new object();

    /// <summary>
    /// Singleton instance
    /// </summary>
    private static ModerationService _instance;

    /// <summary>
    /// Thread-safe singleton instance accessor
    /// </summary>
    public static ModerationService Instance
    {
        get
        {
            if (_instance == null)
            {
                lock (Instancelock)
                {
                    if (_instance == null)
                    {
                        _instance = new ModerationService();
                    }
                }
            }

            return _instance;
        }
    }
    
    public Task<ModerateTextResponseSdo> IsUgcOffensive(EltariaPostSdo post)
    {
        // A null post resolves to a completed null result, matching the blank-text case of the
        // overload below.
        return post == null
            ? Task.FromResult<ModerateTextResponseSdo>(null)
            : IsUgcOffensive(post.Title, post.Description);
    }

    public Task<ModerateTextResponseSdo> IsUgcOffensive(string title, string content)
    {
        // The request is skipped only when both are blank; if just one is blank, both entries are
        // still sent, the blank one with its original value.
        if (string.IsNullOrWhiteSpace(title) && string.IsNullOrWhiteSpace(content))
        {
            return Task.FromResult<ModerateTextResponseSdo>(null);
        }
        ModerateTextRequestSdo request = CreateModerateTextRequest();
        request.Texts.Add(new ()
        {
            Name = "Title",
            Text = title
        });
        request.Texts.Add(new ()
        {
            Name = "Content",
            Text = content
        });

        return ModerateAsync(ModerationConfigCategorySdo.UGC, request);
    }
    
    public Task<ModerateTextResponseSdo> IsUgcOffensive(string content)
    {
        if (string.IsNullOrWhiteSpace(content))
        {
            return Task.FromResult<ModerateTextResponseSdo>(null);
        }
        ModerateTextRequestSdo request = CreateModerateTextRequest();
        request.Texts.Add(new ()
        {
            Name = "Content",
            Text = content
        });

        return ModerateAsync(ModerationConfigCategorySdo.UGC, request);
    }
    
    public Task<ModerateTextResponseSdo> IsShareCommentOffensive(string comment)
    {
        if (string.IsNullOrWhiteSpace(comment))
        {
            return Task.FromResult<ModerateTextResponseSdo>(null);
        }
        ModerateTextRequestSdo request = CreateModerateTextRequest();
        request.Texts.Add(new ()
        {
            Name = "Share",
            Text = comment
        });

        return ModerateAsync(ModerationConfigCategorySdo.Share, request);
    }

    private ModerateTextRequestSdo CreateModerateTextRequest()
    {
        // Each call gets a fresh request with an empty Texts list, so entries never carry over
        // between moderation calls.
        return new ()
        {
            ModerationResultType = ModerationResultTypeSdo.Blacklist,
            Texts = new List<TextToModerateSdo>()
        };
    }

    private async Task<ModerateTextResponseSdo> ModerateAsync(ModerationConfigCategorySdo cat, ModerateTextRequestSdo request)
    {
        try
        {
            // The category enum's name becomes the last path segment; for example, UGC gives
            // /Moderation/Moderate/UGC.
            return await WebApiHttpClient.Instance.PostAsync<ModerateTextResponseSdo>($"/Moderation/Moderate/{cat}", request);
        }
        catch (System.Exception ex)
        {
            // Any exception from the HTTP call is logged rather than thrown to the caller.
            AppLogger.Instance.TrackException(ex);

            return null;
        }
    }
}
