/*
 * Defines the navigation payloads and the abstract contract shared by the per-type post viewers.
 * PostDetailNavigation bundles a post moblock with category, channel, bookmark, publication and
 * display options, and can only be built through Create. PublicationInfos carries a post's
 * moderation state, its refusal reason and its display date. Each viewer overrides ShowDetail to
 * open the right screen for its post type and returns a MyContentPostResult, or null when it has
 * no post to report on.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Eltaria.Mobile.Core.ViewModels.Ugc.MyContents.Results;

namespace Eltaria.Mobile.Core.ViewModels.PostDetailViewers;

public class PublicationInfos
{
    public PublicationInfos()
    {
    }

    public string? RefuseReason { get; set; }
    public Eltaria.DataObject.Post.PostSocStateSdo State { get; set; }
    public string? LastStateAuthor { get; set; }
    public DateTime DisplayDate { get; set; }

    /// <summary>
    /// Copies each argument into the matching property, with no validation.
    /// </summary>
    public static PublicationInfos Create(string refuse, Eltaria.DataObject.Post.PostSocStateSdo state, string lastStateAuthor, DateTime displayDate)
    {
        return new PublicationInfos
        {
            RefuseReason = refuse,
            State = state,
            LastStateAuthor = lastStateAuthor,
            DisplayDate = displayDate,
        };
    }
}
public class PostDetailNavigation
{
    /// <summary>
    /// The private constructor forces callers through Create.
    /// </summary>
    private PostDetailNavigation()
    {
    }
    
    public Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels.PostMoblockViewModel PostMoblock { get; set; }
    public Guid? CategoryId { get; set; }
    public Guid? ChannelId { get; set; }
    public PublicationInfos PublishInfos { get; set; }
    public bool ShowGalleryOnStart { get; set; }
    public bool ShowCommentsOnStart { get; set; }
    public bool IsMandatory { get; set; }
    public Eltaria.Mobile.Core.ViewModels.Bookmarks.BookmarkViewModel BookmarkInfos { get; set; }
    
    /// <summary>
    /// Defaults give no publication infos, no category or channel, and all start flags false.
    /// Viewers read CategoryId as Guid.Empty when it is null.
    /// </summary>
    public static PostDetailNavigation Create(Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels.PostMoblockViewModel postMoblock,
        Eltaria.Mobile.Core.ViewModels.Bookmarks.BookmarkViewModel bookmarkInfos,
        PublicationInfos publicationInfos=null,
        Guid? categoryId = null,
        Guid? channelId = null, bool showGalleryOnStart=false,
        bool showCommentsOnStart=false, bool isMandatory = false)
    {
        return new PostDetailNavigation
        {
            PostMoblock =  postMoblock, 
            CategoryId = categoryId, 
            ChannelId = channelId,
            PublishInfos = publicationInfos,
            ShowGalleryOnStart = showGalleryOnStart,
            BookmarkInfos = bookmarkInfos,
            ShowCommentsOnStart = showCommentsOnStart,
            IsMandatory = isMandatory
        };
    }
}

internal abstract class PostDetailViewer
{
    /// <summary>
    /// GenericPostDetailViewer uses editable to choose the edit screen. CtaDetailViewer forwards
    /// isBusyNotifier and ct to a nested ShowDetail call.
    /// </summary>
    public abstract Task<MyContentPostResult> ShowDetail(PostDetailNavigation navigationParameters,
        Action<bool> isBusyNotifier, bool editable, CancellationToken ct, bool fromMyContents = false);
}
