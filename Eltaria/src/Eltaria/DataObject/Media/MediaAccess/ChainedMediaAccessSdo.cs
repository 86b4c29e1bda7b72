/*
 * Adds an order position and an optional external display URL to a MediaAccessSdo entry.
 * GetAccessUrl uses the external URL only when there is no base access URL. ToViewModel copies
 * Order, the related media's Short and the external URL into a ChainedMediaModelSdo. Equals and
 * GetHashCode both compare by the related media's Short and by Order, so equal items give equal
 * hash codes.
 */
namespace Eltaria.DataObject.Media.MediaAccess
{
    using System.Collections.Generic;

    public class ChainedMediaAccessSdo : MediaAccessSdo
    {
        public ChainedMediaAccessSdo()
        {
        }

        public ChainedMediaAccessSdo(MediaSdo media, string baseAccessUrl, int order)
            : base(media, baseAccessUrl)
        {
            Order = order;
        }

        #region Properties

        public string ExternalDisplayUrl { get; set; }

        public int Order { get; set; }

        #endregion Properties

        #region Methods

        public object Clone()
        {
            // A null RelatedMedia stays null in the copy. ExternalDisplayUrl and BaseAccessUrl are
            // plain reference assignments.
            return new ChainedMediaAccessSdo
            {
                Order = Order,
                RelatedMedia = (MediaSdo)RelatedMedia?.Clone(),
                BaseAccessUrl = BaseAccessUrl,
                ExternalDisplayUrl = ExternalDisplayUrl
            };
        }

        public override bool Equals(object obj)
        {
            if (obj is ChainedMediaAccessSdo item)
            {
                // Two items with no RelatedMedia both have a null Short, so they compare equal on
                // that term.
                return item.RelatedMedia?.Short == RelatedMedia?.Short
                       && item.BaseAccessUrl == BaseAccessUrl
                       && item.Order == Order
                       && item.ExternalDisplayUrl == ExternalDisplayUrl;
            }

            return false;
        }

        public override string GetAccessUrl(MediaSize mediaSize)
        {
            // A blank or whitespace BaseAccessUrl with a non-blank external URL returns the
            // external URL for every mediaSize. Otherwise the base class builds the URL.
            if (string.IsNullOrWhiteSpace(BaseAccessUrl) && !string.IsNullOrWhiteSpace(ExternalDisplayUrl))
            {
                return ExternalDisplayUrl;
            }

            return base.GetAccessUrl(mediaSize);
        }

        public override int GetHashCode()
        {
            var hashCode = 248566516;
            // The hash uses only Short and Order, a subset of the fields Equals compares. Objects
            // that differ only in URLs share a hash code but remain unequal.
            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(RelatedMedia?.Short);
            hashCode = hashCode * -1521134295 + Order.GetHashCode();
            return hashCode;
        }

        public bool HasMediaDto()
        {
            // This is false when an external display URL is set, even if RelatedMedia is present.
            return RelatedMedia != null && string.IsNullOrWhiteSpace(ExternalDisplayUrl);
        }

        public ChainedMediaModelSdo ToViewModel()
        {
            return new ChainedMediaModelSdo
            {
                Order = Order,
                Short = RelatedMedia?.Short,
                ExternalDisplayUrl = ExternalDisplayUrl
            };
        }

        #endregion Methods
    }
}
