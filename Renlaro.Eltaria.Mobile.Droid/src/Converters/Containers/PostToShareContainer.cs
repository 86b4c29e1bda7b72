/*
 * Groups a post, the social network it targets and whether the post is liked into one plain
 * property holder.
 */
using Eltaria.DataObject.Holder;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.DataObject.WallPost;

namespace Renlaro.Eltaria.Mobile.Droid.Converters.Containers
{
    public class PostToShareContainer
    {
        public EltariaPostSdo ThePost { get; set; }
        public SocialNetworkNameSdo TargetSocialNetworkNameSdo { get; set; }   
        public bool IsPostIsLiked { get; set; }
    }
}
