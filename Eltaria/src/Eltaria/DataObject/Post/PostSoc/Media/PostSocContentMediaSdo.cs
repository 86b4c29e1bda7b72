/*
 * Describes a media item of a social post and, for PDFs, the page images shown in a slider. Both
 * types can be cloned. The media clone also clones its PDF data, whose own clone copies the image
 * list, while Metadata stays shared. GetMediasForSlider turns the PDF's page image URLs into
 * ordered media access entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Eltaria.DataObject.Extensions;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Media.MediaAccess;

namespace Eltaria.DataObject.Post.PostSoc.Media
{
    public class PostSocContentMediaSdo : ICloneable
    {
        /// <summary>
        /// Position de l'element(via le bouton toggle position) dans la liste des elements du psc.
        /// </summary>
        [System.Runtime.Serialization.OptionalField]
        public int Position;

        /// <summary>
        /// Media infos for pdf rendering
        /// </summary>
        [System.Runtime.Serialization.OptionalField]
        public SocialItemPdfMediaDataSdo PdfMediaData;

        public Guid Id { get; set; }
        public string Short { get; set; }

        /// <summary>
        /// Json.NET writes this enum as its member name rather than its number.
        /// </summary>
        [JsonConverter(typeof(StringEnumConverter))]
        public MediaTypeSdo Type { get; set; }
        public string CultureName { get; set; }
        public string UrlTemplate { get; set; }
        public Dictionary<string, string> Metadata { get; set; }
        
        public object Clone()
        {
            // Metadata is assigned by reference, so the clone and the source share one dictionary.
            // PdfMediaData is cloned through its own Clone and stays null when absent.
            return new PostSocContentMediaSdo
            {
                Id = Id,
                Short = Short,
                Type = Type,
                CultureName = CultureName,
                UrlTemplate = UrlTemplate,
                Metadata = Metadata,
                Position = Position,
                PdfMediaData = (SocialItemPdfMediaDataSdo)PdfMediaData?.Clone() 
            };
        }
    }

    public class SocialItemPdfMediaDataSdo : ICloneable
    {
        public List<string> Images { get; set; } = new List<string>();
        public int TotalPages { get; set; }
        public Guid MediaId { get; set; }
        public string Title { get; set; }
        public object Clone()
        {
            // Images is copied into a new list, so adding or removing pages on one clone leaves
            // the other unchanged.
            return new SocialItemPdfMediaDataSdo
            {
                MediaId = MediaId,
                Title = Title,
                TotalPages = TotalPages,
                Images = Images.ToList() // Explicit desep.
            };
        }

        public List<ChainedMediaAccessSdo> GetMediasForSlider()
        {
            // The lambda captures order and increments it once per projected image, numbering
            // entries 1, 2, 3 in list order. ToList runs the projection right away, so the
            // numbering happens exactly once.
            var order = 1;
            return Images.Safe().Select(i => new ChainedMediaAccessSdo
            {
                Order = order++,
                ExternalDisplayUrl = i,
                RelatedMedia = null
            }).ToList();
        }
    }
}
