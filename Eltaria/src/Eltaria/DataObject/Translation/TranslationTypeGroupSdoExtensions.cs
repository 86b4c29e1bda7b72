/*
 * Builds a resource key from the group name; for example, UgcLink gives
 * TRANSLATION_SETTING_GROUP_UGCLINK.
 */
using System;

namespace Eltaria.DataObject.Translation;

public static class TranslationTypeGroupSdoExtensions
{
    public static string GetTranslationKey(this TranslationTypeGroupSdo type)
    {
        return $"TRANSLATION_SETTING_GROUP_{type.ToString().ToUpperInvariant()}";
    }
}
