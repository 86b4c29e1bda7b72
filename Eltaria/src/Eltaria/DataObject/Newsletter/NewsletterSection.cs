/*
 * Defines the three kinds of newsletter section (editorial, filter-driven and hand-picked), their
 * shared base, and lookups on filter section types. Each section copies itself for a duplicated
 * newsletter through DeepCopy. The copy gets a fresh Id, repeats the scalar settings, and rebuilds
 * its content list by calling each content item's own DeepCopy with the same request. The
 * request's media id map must therefore cover every media item those contents link.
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

public class NewsletterEditoSectionSdo: NewsletterSectionSdo
{
    public List<NewsletterEditoSectionContentSdo> ContentList { get; set; } = new();
    public NewsletterLayoutTemplateSdo TemplateType { get; set; }
    public NewsletterLineTypeSdo LineType { get; set; } 
    public string? LineColor { get; set; }
    public int SeparatorHeight { get; set; }
    public int LineThickness { get; set; }
    public string? TextColor { get; set; }
    public string? TextBgColor { get; set; }
    public string? Hyperlink { get; set; }
    public string? Caption { get; set; }
    /// <summary>
    /// Copies every base and editorial setting onto a new instance; only the Id and the content
    /// items are new objects.
    /// </summary>
    internal override NewsletterSectionSdo DeepCopy(NewsletterDeepCopyRequestSdo req)
    {
        return new NewsletterEditoSectionSdo()
        {
            Id = Guid.NewGuid(),
            ContentList = this.ContentList.Select((content) => content.DeepCopy(req)).ToList(),
            IsActive = this.IsActive,
            IsTitleDisplayed = this.IsTitleDisplayed,
            Order = this.Order,
            ComponentType = this.ComponentType,
            TemplateType = this.TemplateType,
            LineColor = this.LineColor,
            LineThickness = this.LineThickness,
            LineType = this.LineType,
            SeparatorHeight = this.SeparatorHeight,
            TextBgColor = this.TextBgColor,
            TextColor = this.TextColor,
            Hyperlink = this.Hyperlink,
            Caption = this.Caption,
            TitleAlignment = this.TitleAlignment,
            TitleBgColor = this.TitleBgColor,
            TitleColor = this.TitleColor
        };
    }
}

public class NewsletterFilterSectionSdo : NewsletterSectionSdo
{
    public List<NewsletterFilterSectionContentSdo> ContentList { get; set; } = new();

    public NewsletterFilterSectionTypeSdo Type { get; set; }
    //Nombre de post que maximum l'utilisateur peut rajouté au nombre minimum issue de la campagne
    public int NbMaxPosts { get; set; } = 3;
    public NewsletterPostsPositionSdo Position { get; set; }
    /// <summary>
    /// Follows the same pattern: the filter type, NbMaxPosts and Position carry over, and each
    /// content item's own copy clears its rule id.
    /// </summary>
    internal override NewsletterSectionSdo DeepCopy(NewsletterDeepCopyRequestSdo req)
    {
        
        return new NewsletterFilterSectionSdo()
        {
            Id = Guid.NewGuid(),
            ContentList = ContentList.Select(content => content.DeepCopy(req)).ToList(),
            IsActive = this.IsActive,
            IsTitleDisplayed = this.IsTitleDisplayed,
            Order = this.Order,
            ComponentType = this.ComponentType,
            Type = this.Type,
            NbMaxPosts = this.NbMaxPosts,
            Position = this.Position,
            TitleAlignment = this.TitleAlignment,
            TitleBgColor = this.TitleBgColor,
            TitleColor = this.TitleColor
        };
    }
}

public static class NewsletterFilterSectionTypeSdoExtensions
{
    /// <summary>
    /// CampaignPost, TopTrend and MyEltaria count as facilitator sections; Custom is not in this
    /// list.
    /// </summary>
    private static List<NewsletterFilterSectionTypeSdo> _facilitatorSection = new() {
        NewsletterFilterSectionTypeSdo.CampaignPost,
        NewsletterFilterSectionTypeSdo.TopTrend,
        NewsletterFilterSectionTypeSdo.MyEltaria
    };

    public static bool IsFacilitatorSection(this NewsletterFilterSectionTypeSdo nlst)
    {
        return _facilitatorSection.Contains(nlst);
    }

    /// <summary>
    /// Maps each filter type to the translation key for its default title, including Custom, which
    /// is not a facilitator type.
    /// </summary>
    private static Dictionary<NewsletterFilterSectionTypeSdo, string> _facilitatorTradKey = new()
    {
        { NewsletterFilterSectionTypeSdo.CampaignPost, "NEWSLETTER_DEFAULT_CAMPAIGN"},
        { NewsletterFilterSectionTypeSdo.TopTrend, "NEWSLETTER_DEFAULT_TOPTRENDS" },
        { NewsletterFilterSectionTypeSdo.MyEltaria, "NEWSLETTER_DEFAULT_MYELTARIA" },
        { NewsletterFilterSectionTypeSdo.Custom, "NEWSLETTER_SAMPLE_TITLE" }
    };

    /// <summary>
    /// Uses an indexer lookup, so a type missing from the map throws KeyNotFoundException instead
    /// of returning a default.
    /// </summary>
    public static string GetTitleTradKey(this NewsletterFilterSectionTypeSdo nlst)
    {
        return _facilitatorTradKey[nlst];
    }
}

public class NewsletterPickingSectionSdo: NewsletterSectionSdo
{
    public List<NewsletterPickingSectionContentSdo> ContentList { get; set; } = new();
    public NewsletterPostsPositionSdo Position { get; set; }

    /// <summary>
    /// Keeps Position and all base settings, while each content item keeps its picked posts.
    /// </summary>
    internal override NewsletterSectionSdo DeepCopy(NewsletterDeepCopyRequestSdo req)
    {
        return new NewsletterPickingSectionSdo()
        {
            Id = Guid.NewGuid(),
            ContentList = this.ContentList.Select(content => content.DeepCopy(req)).ToList(),
            IsActive = this.IsActive,
            IsTitleDisplayed = this.IsTitleDisplayed,
            Order = this.Order,
            Position = this.Position,
            TitleAlignment = this.TitleAlignment,
            TitleBgColor = this.TitleBgColor,
            TitleColor = this.TitleColor,
            ComponentType = this.ComponentType
        };
    }
}

/// <summary>
/// Base of all section kinds. DeepCopy is internal, so copies can be made only inside this
/// assembly, and each subclass must set every base property itself.
/// </summary>
public abstract class NewsletterSectionSdo
{
    public Guid Id { get; set; } = Guid.NewGuid();
    public bool IsActive { get; set; }
    /// <summary>
    /// Titles are shown unless this flag is turned off.
    /// </summary>
    public bool IsTitleDisplayed { get; set; } = true;
    public int Order { get; set; }
    
    internal abstract NewsletterSectionSdo DeepCopy(NewsletterDeepCopyRequestSdo req);

    public string? TitleColor { get; set; }
    public string? TitleBgColor { get; set; }
    public TextAlignementSdo TitleAlignment { get; set; }
    public NewsletterComponentTypeSdo ComponentType { get; set; }
}
