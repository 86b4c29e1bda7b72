/*
 * Member names spell Twitter card values, so ToString gives the card text.
 */
namespace Eltaria.DataObject.Social.Twitter
{
    public enum TwitterCardType
    {
        summary,
        summary_large_image,
        app,
        player
    }
}
