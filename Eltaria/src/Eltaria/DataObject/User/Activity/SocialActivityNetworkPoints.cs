/*
 * Pairs a social network name with its share and like point totals.
 */
namespace Eltaria.DataObject.User.Activity
{
    public class SocialActivityNetworkPoints
    {
        public string SocialNetworkName;
        public int SharePoints;
        public int LikePoints;
    }
}
