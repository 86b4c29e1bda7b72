/*
 * Queries a map from entity type to granted actions.
 */
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.PermissionScope.Extensions;

public static class DictionaryExtensions
{
    /// <summary>
    /// A missing key and an empty action list both give false; a key present with a null list would
    /// throw.
    /// </summary>
    public static bool HasAnyActionOnType(this Dictionary<EntityTypeSdo, List<EntityActionSdo>> dictionary, EntityTypeSdo type)
    {
        return dictionary.ContainsKey(type) && dictionary[type].Any();
    }

    public static bool HasActionOnType(this Dictionary<EntityTypeSdo, List<EntityActionSdo>> dictionary, EntityTypeSdo type, EntityActionSdo action)
    {
        return dictionary.ContainsKey(type) && dictionary[type].Contains(action);
    }
}
