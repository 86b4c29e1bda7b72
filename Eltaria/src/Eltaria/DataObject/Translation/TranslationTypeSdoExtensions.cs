/*
 * Sorts translation types into setting groups and statistics groups, and builds resource keys from
 * the type name. Both switches throw ArgumentOutOfRangeException for a value they do not list, so
 * a new translation type must be added to each of them.
 */
using System;

namespace Eltaria.DataObject.Translation;

public static class TranslationTypeSdoExtensions
{
    /// <summary>
    /// Extract and plain variants share a group. Media, live and channel text tracks fall under
    /// AdminContent.
    /// </summary>
    public static TranslationTypeGroupSdo GetGroup(this TranslationTypeSdo type)
    {
        switch (type)
        {
            case TranslationTypeSdo.UgcLink:
            case TranslationTypeSdo.UgcLinkExtract:
                return TranslationTypeGroupSdo.UgcLink;

            case TranslationTypeSdo.OtherUgc:
                return TranslationTypeGroupSdo.OtherUgc;

            case TranslationTypeSdo.AdminContent:
            case TranslationTypeSdo.MediaTextTrack:
            case TranslationTypeSdo.MediaChapters:
            case TranslationTypeSdo.LiveTextTrack:
            case TranslationTypeSdo.ChannelTextTrack:
                return TranslationTypeGroupSdo.AdminContent;

            case TranslationTypeSdo.AdminImported:
            case TranslationTypeSdo.AdminImportedExtract:
                return TranslationTypeGroupSdo.AdminImported;

            case TranslationTypeSdo.ExternalFeed:
            case TranslationTypeSdo.ExternalFeedExtract:
                return TranslationTypeGroupSdo.ExternalFeed;

            default:
                throw new ArgumentOutOfRangeException(nameof(type), type, null);
        }
    }

    /// <summary>
    /// Coarser than GetGroup: UgcLink and OtherUgc merge into Ugc.
    /// </summary>
    public static TranslationTypeStatGroupSdo GetStatGroup(this TranslationTypeSdo type)
    {
        switch (type)
        {
            case TranslationTypeSdo.UgcLink:
            case TranslationTypeSdo.UgcLinkExtract:
            case TranslationTypeSdo.OtherUgc:
                return TranslationTypeStatGroupSdo.Ugc;

            case TranslationTypeSdo.AdminContent:
            case TranslationTypeSdo.MediaTextTrack:
            case TranslationTypeSdo.MediaChapters:
            case TranslationTypeSdo.LiveTextTrack:
            case TranslationTypeSdo.ChannelTextTrack:
                return TranslationTypeStatGroupSdo.AdminContent;

            // Imported types are counted with admin content in statistics, although GetGroup keeps
            // them in a separate group.
            case TranslationTypeSdo.AdminImported:
            case TranslationTypeSdo.AdminImportedExtract:
                return TranslationTypeStatGroupSdo.AdminContent;

            case TranslationTypeSdo.ExternalFeed:
            case TranslationTypeSdo.ExternalFeedExtract:
                return TranslationTypeStatGroupSdo.ExternalFeed;

            default:
                throw new ArgumentOutOfRangeException(nameof(type), type, null);
        }
    }

    /// <summary>
    /// For example, OtherUgc gives TRANSLATION_SETTING_OTHERUGC. Upper-casing uses the invariant
    /// culture, so the key does not change with the locale.
    /// </summary>
    public static string GetTranslationKey(this TranslationTypeSdo type)
    {
        return $"TRANSLATION_SETTING_{type.ToString().ToUpperInvariant()}";
    }

    /// <summary>
    /// Same scheme with a different prefix; for example, AdminContent gives
    /// TRANSLATION_TYPELABEL_ADMINCONTENT.
    /// </summary>
    public static string GetLabelTranslationKey(this TranslationTypeSdo type)
    {
        return $"TRANSLATION_TYPELABEL_{type.ToString().ToUpperInvariant()}";
    }
}
