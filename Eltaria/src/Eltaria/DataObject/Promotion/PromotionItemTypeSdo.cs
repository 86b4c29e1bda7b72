/*
 * Promoted item kinds; None is 0, the value of an unset field.
 */
namespace Eltaria.DataObject.Promotion
{
    public enum PromotionItemTypeSdo
    {
        None,
        Challenge,
        Notification,
        Post
    }
}
