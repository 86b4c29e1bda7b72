/*
 * Holds two translation responses: one carries translated detail blocks plus wall title and text,
 * the other a whole post with its long description.
 */
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.Detail.Blocks;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Translation
{
    public class TranslatedPostBlocksPcl : ApiResponses.ControllerResponsePcl
    {
        public EltariaPostDetailBlockSdo[] TranslatedBlocks { get; set; }
        public string WallTitle { get; set; }
        public string WallText { get; set; }
        public bool IsTranslated { get; set; }
        /// <summary>
        /// Tells whether the translated text reads right to left.
        /// </summary>
        public bool IsNowRtL { get; set; }
    }

    public class TranslatedPostPcl : Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.ControllerResponsePcl
    {
        public EltariaPostSdo Post { get; set; }
        public string LongDesc { get; set; }
    }
}
