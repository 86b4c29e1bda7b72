using Eltaria.DataObject.Media;
using Eltaria.DataObject.Post.Poll;
using Eltaria.DataObject.Post.PostSoc.Media;
using Eltaria.DataObject.Post.Questionnaire;
using Eltaria.DataObject.SupportMyCause;
using Eltaria.DataObject.Survey;
using System;

namespace Eltaria.DataObject.Post.PostSoc
{
    public class PostSocContentSdo
    {
        // ID du dodo
        public Guid Id { get; set; }

        // Métadonnées
        public MediaTypeSdo Type { get; set; }                              // IMAGE, IMAGE_MENU, (VIDEO, AUDIO, TEXT), LINK
        /// <summary>
        /// Field to be removed: the crop frame (BG or FRONT) is used now.
        /// </summary>
        public MediaStyleSdo Style { get; set; }                            // A RETIRER -> cropframe maintenant (BG ou FRONT)
        public MediaTransformationTypeSdo TransformationType { get; set; }  // A RETIRER -> cropframe maintenant (BG ou FRONT)
        public MediaDisplayModeSdo MediaDisplayMode { get; set; }           // ONE_BOX ou PREVIEW

        // !! ATTENTION !! Pour l'image par défaut, c'est l'URL Absolue qu'on met.
        public string DefaultImageUrl { get; set; } = "";
    }
}
