/*
 * Building blocks of a newsletter layout, implicitly numbered 0 to 12 in declaration order.
 */
namespace Eltaria.DataObject.Newsletter
{
    public enum NewsletterComponentTypeSdo
    {
        Image,
        ImageTextLeft,
        ImageTextTop,
        Title,
        Post,
        Picking,
        Text,
        MyEltaria,
        TopTrend,
        MyCampaign,
        Header,
        Space,
        Line
    }
}
