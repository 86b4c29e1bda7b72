using System.Collections.Generic;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Post.PostSoc.Media;
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.DataObject.Post.PostSoc
{
    /// <summary>
    /// Detail d'un postsoc a sa publication sur un reseau social.
    /// </summary>
    public class PostSocPublishDetailSdo
    {
        /// <summary>
        /// Image affichée
        /// </summary>
        public string ImageUrl { get; set; }

        /// <summary>
        /// Nom du compte de la page.
        /// </summary>
        public string AccountName { get; set; }

        /// <summary>
        /// La page du compte.
        /// </summary>
        public string AccountUrl { get; set; }

        /// <summary>
        /// Message du post.
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// Liste de médias à embarquer dans le post.
        /// </summary>
        public List<PostSocContentMediaSdo> MediasList { get; set; }

        /// <summary>
        /// Url de la page du post sur le reseau.
        /// </summary>
        public string PostUrl { get; set; }

        /// <summary>
        /// Reseau cible
        /// </summary>
        public SocialNetworkNameSdo TargetNetwork { get; set; }

        /// <summary>
        /// Adapatation du format pour le reseau social.
        /// </summary>
        public MediaSize NetworkMediaSize { get; set; }
    }
}
