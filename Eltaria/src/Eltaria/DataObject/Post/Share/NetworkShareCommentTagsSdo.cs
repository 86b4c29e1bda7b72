/*
 * Groups comment tags by target network. The tag list starts empty rather than null.
 */
using Eltaria.DataObject.SocialNetwork;
using System.Collections.Generic;

namespace Eltaria.DataObject.Post.Share
{
    public class NetworkShareCommentTagsSdo
    {
        public SocialNetworkNameSdo Network { get; set; }

        public List<ShareCommentTagSdo> Tags { get; set; } = new List<ShareCommentTagSdo>();
    }
}
