/*
 * Maps each newsletter layout template to its rendering traits through static lookup tables:
 * whether it has an image, title or text, whether it may be sent alone or acts as a separator, and
 * for image layouts the size, transformation, media type and media size. List-based predicates
 * answer by membership, so any unlisted template gets the opposite answer. The dictionary getters
 * use the indexer and throw KeyNotFoundException for templates missing from their table, while
 * GetMediaType returns null instead.
 */
using Eltaria.DataObject.Newsletter;
using Eltaria.DataObject.Media;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.Newsletter
{
    public static class NewsletterLayoutTemplateSdoExtensions
    {
        /// <summary>
        /// Templates listed here report no image; any unlisted value counts as having one.
        /// </summary>
        private static List<NewsletterLayoutTemplateSdo> _noImage = new List<NewsletterLayoutTemplateSdo>
        {
            NewsletterLayoutTemplateSdo.Title,
            NewsletterLayoutTemplateSdo.Text,
            NewsletterLayoutTemplateSdo.Space,
            NewsletterLayoutTemplateSdo.Line
        };

        /// <summary>
        /// Title and Text map to 0, while Space and Line have no entry, so GetImageHeight throws
        /// for them.
        /// </summary>
        private static Dictionary<NewsletterLayoutTemplateSdo, int> _imageHeightList = new Dictionary<NewsletterLayoutTemplateSdo, int>
        {
            { NewsletterLayoutTemplateSdo.ImageTop, 300 },
            { NewsletterLayoutTemplateSdo.ImageLeft, 300 },
            { NewsletterLayoutTemplateSdo.SmallImageLeft, 100 },
            { NewsletterLayoutTemplateSdo.OneBig, 400 },
            { NewsletterLayoutTemplateSdo.Title, 0 },
            { NewsletterLayoutTemplateSdo.Text, 0 }
        };

        /// <summary>
        /// Pairs with the heights: ImageTop 600 by 300, ImageLeft 300 by 300, SmallImageLeft 100 by
        /// 100, OneBig 600 by 400.
        /// </summary>
        private static Dictionary<NewsletterLayoutTemplateSdo, int> _imageWidthList = new Dictionary<NewsletterLayoutTemplateSdo, int>
        {
            { NewsletterLayoutTemplateSdo.ImageTop, 600 },
            { NewsletterLayoutTemplateSdo.ImageLeft, 300 },
            { NewsletterLayoutTemplateSdo.SmallImageLeft, 100 },
            { NewsletterLayoutTemplateSdo.OneBig, 600 },
            { NewsletterLayoutTemplateSdo.Title, 0 },
            { NewsletterLayoutTemplateSdo.Text, 0 }
        };

        /// <summary>
        /// OneBig uses ImageOverflowResize and the other image layouts ImageCrop; Text, Space and
        /// Line have no entry, so GetImageTransformation throws for them.
        /// </summary>
        private static Dictionary<NewsletterLayoutTemplateSdo, MediaTransformationTypeSdo> _imageTransfoMode = new Dictionary<NewsletterLayoutTemplateSdo, MediaTransformationTypeSdo>
        {            
            { NewsletterLayoutTemplateSdo.ImageTop, MediaTransformationTypeSdo.ImageCrop },
            { NewsletterLayoutTemplateSdo.ImageLeft, MediaTransformationTypeSdo.ImageCrop },
            { NewsletterLayoutTemplateSdo.SmallImageLeft, MediaTransformationTypeSdo.ImageCrop },
            { NewsletterLayoutTemplateSdo.OneBig, MediaTransformationTypeSdo.ImageOverflowResize },
            { NewsletterLayoutTemplateSdo.Title, MediaTransformationTypeSdo.None }
        };
        /// <summary>
        /// Only the four image layouts have a media type; GetMediaType returns null for every other
        /// template.
        /// </summary>
        private static Dictionary<NewsletterLayoutTemplateSdo, NewsletterMediaTypeSdo> _mediaType = new Dictionary<NewsletterLayoutTemplateSdo, NewsletterMediaTypeSdo>
        {
            { NewsletterLayoutTemplateSdo.ImageLeft, NewsletterMediaTypeSdo.ImageLeft },
            { NewsletterLayoutTemplateSdo.ImageTop, NewsletterMediaTypeSdo.ImageTop },
            { NewsletterLayoutTemplateSdo.SmallImageLeft, NewsletterMediaTypeSdo.SmallImageLeft },
            { NewsletterLayoutTemplateSdo.OneBig, NewsletterMediaTypeSdo.OneBig }
        };
        /// <summary>
        /// Same four keys as _mediaType; ImageTop and OneBig share NewsletterLarge, so GetMediaSize
        /// throws for any other template.
        /// </summary>
        private static Dictionary<NewsletterLayoutTemplateSdo, MediaSize> _mediaSize = new Dictionary<NewsletterLayoutTemplateSdo, MediaSize>
        {
            { NewsletterLayoutTemplateSdo.ImageLeft, MediaSize.NewsletterMedium },
            { NewsletterLayoutTemplateSdo.ImageTop, MediaSize.NewsletterLarge },
            { NewsletterLayoutTemplateSdo.SmallImageLeft, MediaSize.NewsletterSmall },
            { NewsletterLayoutTemplateSdo.OneBig, MediaSize.NewsletterLarge }
        };
        /// <summary>
        /// OneBig is here, so it has an image but no title.
        /// </summary>
        private static List<NewsletterLayoutTemplateSdo> _noTitle = new List<NewsletterLayoutTemplateSdo>
        {
            NewsletterLayoutTemplateSdo.OneBig,
            NewsletterLayoutTemplateSdo.Text,
            NewsletterLayoutTemplateSdo.Line,
            NewsletterLayoutTemplateSdo.Space
        };
        /// <summary>
        /// Title, Line and Space need other blocks to be sent with them.
        /// </summary>
        private static List<NewsletterLayoutTemplateSdo> _notSendableAlone = new List<NewsletterLayoutTemplateSdo>
        {
            NewsletterLayoutTemplateSdo.Title,
            NewsletterLayoutTemplateSdo.Line,
            NewsletterLayoutTemplateSdo.Space
        };
        /// <summary>
        /// OneBig, Title, Line and Space report no text; Title has a title but no text.
        /// </summary>
        private static List<NewsletterLayoutTemplateSdo> _noText = new List<NewsletterLayoutTemplateSdo>
        {
            NewsletterLayoutTemplateSdo.OneBig,
            NewsletterLayoutTemplateSdo.Title,
            NewsletterLayoutTemplateSdo.Line,
            NewsletterLayoutTemplateSdo.Space
        };

        /// <summary>
        /// Line and Space are separators; IsLine covers only Line.
        /// </summary>
        private static List<NewsletterLayoutTemplateSdo> _separatorList = new List<NewsletterLayoutTemplateSdo>
        {
            NewsletterLayoutTemplateSdo.Line,
            NewsletterLayoutTemplateSdo.Space
        };

        public static bool HasImage(this NewsletterLayoutTemplateSdo nlt)
        {
            // True also for any template outside the list, so a true result does not guarantee an
            // entry in the size tables.
            return !_noImage.Contains(nlt);
        }

        public static int GetImageHeight(this NewsletterLayoutTemplateSdo nlt)
        {
            // Plain indexer: Space or Line throw KeyNotFoundException.
            return _imageHeightList[nlt];
        }

        public static int GetImageWidth(this NewsletterLayoutTemplateSdo nlt)
        {
            return _imageWidthList[nlt];
        }

        public static MediaTransformationTypeSdo GetImageTransformation(this NewsletterLayoutTemplateSdo nlt)
        {
            return _imageTransfoMode[nlt];
        }

        public static NewsletterMediaTypeSdo? GetMediaType(this NewsletterLayoutTemplateSdo templateType)
        {
            // ContainsKey guards the lookup, so Title gives null while ImageTop gives
            // NewsletterMediaTypeSdo.ImageTop.
            return _mediaType.ContainsKey(templateType) ? (NewsletterMediaTypeSdo?)_mediaType[templateType] : null;
        }

        public static MediaSize GetMediaSize(this NewsletterLayoutTemplateSdo templateType)
        {
            // No guard: any template outside the four image layouts throws, so check GetMediaType
            // for null first.
            return _mediaSize[templateType];
        }

        public static bool IsTitleAvailable(this NewsletterLayoutTemplateSdo nlt)
        {
            return !_noTitle.Contains(nlt);
        }

        public static bool IsSendableAlone(this NewsletterLayoutTemplateSdo nlt)
        {
            return !_notSendableAlone.Contains(nlt);
        }

        public static bool HasText(this NewsletterLayoutTemplateSdo nlt)
        {
            return !_noText.Contains(nlt);
        }

        public static bool IsLine(this NewsletterLayoutTemplateSdo nlt)
        {
            return nlt == NewsletterLayoutTemplateSdo.Line;
        }

        public static bool IsSeparator(this NewsletterLayoutTemplateSdo nlt)
        {
            return _separatorList.Contains(nlt);
        }
    }
}
