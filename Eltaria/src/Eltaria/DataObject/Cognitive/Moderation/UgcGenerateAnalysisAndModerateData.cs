/*
 * Gathers a post's ids, title, description, channels, UGC creation type and state as one input for
 * analysis and moderation.
 */
using Eltaria.DataObject.Post;
using Eltaria.DataObject.WebAPI.ApiResponses.User.Content;

namespace Eltaria.DataObject.Cognitive.Moderation;

public class UgcGenerateAnalysisAndModerateData
{
    /// <summary>
    /// Leaves the Guids empty, the strings and ChannelIds null, and the enums at their zero value.
    /// </summary>
    public UgcGenerateAnalysisAndModerateData()
    {
    }

    /// <summary>
    /// Sets every property from its argument. ChannelIds keeps the caller's list, so later changes
    /// to that list show here.
    /// </summary>
    public UgcGenerateAnalysisAndModerateData(Guid postId, Guid companyId, Guid creatorId, string title, string description, IList<Guid> channelIds, CreateContentUgcTypeSdo createContentUgcType, PostSocStateSdo state)
    {
        PostId = postId;
        CompanyId = companyId;
        CreatorId = creatorId;
        Title = title;
        Description = description;
        ChannelIds = channelIds;
        CreateContentUgcType = createContentUgcType;
        State = state;
    }

    public Guid PostId { get; set; }
    public Guid CompanyId { get; set; }
    public Guid CreatorId { get; set; }
    public string Title { get; set; }
    public string Description { get; set; }
    public IList<Guid> ChannelIds { get; set; }
    public CreateContentUgcTypeSdo CreateContentUgcType { get; set; }
    public PostSocStateSdo State { get; set; }
}
