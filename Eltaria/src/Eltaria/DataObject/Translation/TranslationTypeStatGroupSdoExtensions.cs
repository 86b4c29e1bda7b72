/*
 * Gives each statistics group a resource key built from its name and a hex display color.
 */
using System;

namespace Eltaria.DataObject.Translation;

public static class TranslationTypeStatGroupSdoExtensions
{
    public static string GetTranslationKey(this TranslationTypeStatGroupSdo type)
    {
        return $"TRANSLATION_STAT_GROUP_{type.ToString().ToUpperInvariant()}";
    }

    /// <summary>
    /// A value not listed falls back to a default color instead of throwing, unlike the switches in
    /// TranslationTypeSdoExtensions.
    /// </summary>
    public static string GetColor(this TranslationTypeStatGroupSdo type)
    {
        switch (type)
        {
            case TranslationTypeStatGroupSdo.Ugc:
                return "#19B5FE";

            case TranslationTypeStatGroupSdo.AdminContent:
                return "#F4D03F";

            case TranslationTypeStatGroupSdo.ExternalFeed:
                return "#EF4836";

            default:
                return "#00acee";
        }
    }
}
