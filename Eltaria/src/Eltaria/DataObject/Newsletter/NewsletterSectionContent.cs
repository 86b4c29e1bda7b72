/*
 * Defines per-culture content for each section kind and a media wrapper, each with an internal
 * DeepCopy that the section copies call. Content copies get a new Id and carry over culture,
 * activity and title. Editorial content also rebuilds its linked media under ids looked up in the
 * request's MediaNewIdDico.
 */
using Eltaria.DataObject.Common;
using Eltaria.DataObject.FilterRule;
using Eltaria.DataObject.InOutCOP.Picking;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Media.MediaAccess;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.Newsletter;

public class NewsletterEditoSectionContentSdo : NewsletterSectionContentSdo
{
    public string? Text { get; set; }

    public List<NewsletterSectionMediaSdo> SectionLinkedMedia { get; set; } = new();

    internal NewsletterEditoSectionContentSdo DeepCopy(NewsletterDeepCopyRequestSdo req)
    {
        // Each linked media id must be a key of MediaNewIdDico, or the lookup throws
        // KeyNotFoundException.
        return new()
        {
            Id = Guid.NewGuid(),
            CultureName = this.CultureName,
            IsActive = this.IsActive,
            IsDefaultCulture = this.IsDefaultCulture,
            Text = this.Text,
            Title = this.Title,
            SectionLinkedMedia = this.SectionLinkedMedia.Select((media) => media.DeepCopy(req.MediaNewIdDico[media.Id])).ToList()
        };
    }
}

public class NewsletterFilterSectionContentSdo : NewsletterSectionContentSdo
{
    public Guid? FilterRuleId { get; set; }
    public List<FilterRuleCriteriaSdo>? ConfigRulesCriterias { get; set; }

    internal NewsletterFilterSectionContentSdo DeepCopy(NewsletterDeepCopyRequestSdo req)
    {
        
        // Setting FilterRuleId to null detaches the copy from any stored rule, while
        // ConfigRulesCriterias stays the same list instance as the source's.
        return new()
        {
            Id = Guid.NewGuid(),
            CultureName = this.CultureName,
            IsActive = this.IsActive,
            IsDefaultCulture = this.IsDefaultCulture,
            Title = this.Title,
            ConfigRulesCriterias = this.ConfigRulesCriterias,
            FilterRuleId = null
        };
    }
}

public static class NewsletterMediaTypeSdoExtensions
{
    private static readonly Dictionary<NewsletterMediaTypeSdo, MediaSize> _sizeDico = new()
    {
        { NewsletterMediaTypeSdo.CompanyLogo, MediaSize.Medium },
        {NewsletterMediaTypeSdo.ImageLeft, MediaSize.OriginalOriented},
        {NewsletterMediaTypeSdo.ImageTop, MediaSize.OriginalOriented},
        {NewsletterMediaTypeSdo.OneBig, MediaSize.OriginalOriented},
        {NewsletterMediaTypeSdo.SmallImageLeft, MediaSize.OriginalOriented}
    };

    /// <summary>
    /// Uses an indexer lookup, so a media type absent from the map throws KeyNotFoundException.
    /// CompanyLogo maps to Medium and the other listed types to OriginalOriented.
    /// </summary>
    public static MediaSize GetMediaSize(this NewsletterMediaTypeSdo nmt)
    {
        return _sizeDico[nmt];
    }
}

public class NewsletterPickingSectionContentSdo : NewsletterSectionContentSdo
{
    public List<OrderedPostIdSdo> PickedPostList { get; set; } = new();

    internal NewsletterPickingSectionContentSdo DeepCopy(NewsletterDeepCopyRequestSdo req)
    {
        // PickedPostList is assigned by reference, so the copy and its source hold one list.
        return new()
        {
            Id = Guid.NewGuid(),
            CultureName = this.CultureName,
            IsActive = this.IsActive,
            IsDefaultCulture = this.IsDefaultCulture,
            Title = this.Title,
            PickedPostList = this.PickedPostList
        };
    }
}

public class NewsletterSectionMediaSdo : MediaSdo
{
    public NewsletterMediaTypeSdo MediaType { get; set; }

    /// <summary>
    /// Only Id and MediaType are set, and every other inherited MediaSdo property keeps its
    /// default.
    /// </summary>
    internal NewsletterSectionMediaSdo DeepCopy(Guid newMedId)
    {
        return new()
        {
            Id = newMedId,
            MediaType = this.MediaType,
        };
    }
}
