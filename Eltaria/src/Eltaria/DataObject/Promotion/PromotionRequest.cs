/*
 * Request body carrying a single OsSourceName string.
 */
namespace Eltaria.DataObject.Promotion
{
    public class PromotionRequest
    {
        public string OsSourceName { get; set; }
    }
}
