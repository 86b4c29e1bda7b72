/*
 * Wraps one PromotionItemTypeSdo value, which is set at construction and can be changed later.
 */
using Newtonsoft.Json;
using System;

namespace Eltaria.DataObject.Promotion
{
    /// <summary>
    /// Newtonsoft.Json reads and writes this class through PromotionItemJsonConverter instead of
    /// mapping its properties by default.
    /// </summary>
    [JsonConverter(typeof(PromotionItemJsonConverter))]
    public class PromotionItemSdo
    {
        // Constructor
        public PromotionItemSdo(PromotionItemTypeSdo type)
        {
            Type = type;
        }

        // Properties
        public PromotionItemTypeSdo Type { get; set; }
    }
}
