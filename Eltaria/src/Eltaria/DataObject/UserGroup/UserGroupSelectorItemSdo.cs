/*
 * Abstract base for group selector items, where each subclass reports its format. The attribute
 * makes Newtonsoft.Json use the named converter for this type.
 */
using Newtonsoft.Json;
using Eltaria.DataObject.JsonConverters.UserGroup;
namespace Eltaria.DataObject.UserGroup{ 
    [JsonConverter(typeof(UserGroupSelectorItemSdoConverter))]
    public abstract class UserGroupSelectorItemSdo
    {
        public abstract UserGroupFormatSdo UserGroupFormat { get; }
    }
}
