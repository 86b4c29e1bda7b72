/*
 * Describes a campaign attached to posts: a type string that sets a points multiplier, display
 * texts and colours, pin flags, per-culture content and an activation window. Equality and hashing
 * rest on Id and Text, and Equals also compares the per-culture content. ToCampaignSdo converts
 * the record into the CampaignSdo shape and picks a name for the caller's culture.
 */
using Eltaria.DataObject.SocialNetwork;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.Campaign
{
    public class CampaignInfosSdo
    {
        public CampaignInfosSdo()
        {
        }

        public Guid Id { get; set; }

        /// <summary>
        /// Matches Type case-sensitively: "triple" gives 3, "double" gives 2, and "highlight", null
        /// or any other text, such as "Double", gives 1.
        /// </summary>
        public int Multiplier
        {
            get
            {
                switch (this.Type)
                {
                    case "triple": return 3;
                    case "double": return 2;
                    case "highlight": return 1;
                    default: return 1;
                }
            }
        }

        public string Type { get; set; }

        public string Text { get; set; }

        public string ColorHeader { get; set; }

        public string ColorText { get; set; }

        public string Image { get; set; }

        public bool IsPinned { get; set; }

        public bool IsPinnedAll { get; set; }

        public List<CampaignContentSdo> Content { get; set; }

        public DateTime ActivationPeriodBegin { get; set; }

        public DateTime ActivationPeriodEnd { get; set; }

        /// <summary>
        /// Uses a half-open window: true from ActivationPeriodBegin up to, but not including,
        /// ActivationPeriodEnd. Both bounds are compared with UtcNow, so they are expected in UTC.
        /// </summary>
        public bool IsRunning()
        {
            var now = DateTime.UtcNow;

            return this.ActivationPeriodBegin <= now && now < this.ActivationPeriodEnd;
        }

        public override bool Equals(object obj)
        {
            if (obj == null || !(obj is CampaignInfosSdo))
            {
                return false;
            }

            var item = obj as CampaignInfosSdo;

            if (item == null)
            {
                return false;
            }

            // The two Content lists must either both be null or both be present with the same
            // count.
            if (this.Content != null || item.Content != null)
            {
                if (this.Content == null || item.Content == null)
                {
                    return false;
                }

                if (this.Content.Count != item.Content.Count)
                {
                    return false;
                }
            }

            if (this.Content != null)
            {
                // Each content is matched by culture in the other list. A culture missing there
                // yields null, which CampaignContentSdo.Equals treats as unequal.
                foreach (var contentA in this.Content)
                {
                    var contentB = item.Content.FirstOrDefault(item => item.CultureName == contentA.CultureName);

                    if (!contentA.Equals(contentB))
                    {
                        return false;
                    }
                }
            }


            if (this.Id == item.Id)
            {
                return this.Text == item.Text;
            }

            return false;
        }

        /// <summary>
        /// Combines the hashes of Id as text and of Text, the two values Equals requires to match,
        /// so equal instances get equal hashes.
        /// </summary>
        public override int GetHashCode()
        {
            var hashCode = 974263563;

            hashCode = hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(Id.ToString());
            return hashCode * -1521134295 + EqualityComparer<string>.Default.GetHashCode(this.Text);
        }

        /// <summary>
        /// Name falls back in this order: the Title of the content matching userInterfaceCulture,
        /// then the Title of the default content, then Text. Example: with only a default en-US
        /// content titled "Spring" and culture fr-FR, Name is "Spring"; with Content null, Name is
        /// Text.
        /// </summary>
        public CampaignSdo ToCampaignSdo(string userInterfaceCulture)
        {
            return new CampaignSdo
            {
                Id = this.Id,
                Type = this.Type.ToEnumSafeSdo<TypeCampaignSdo>(true).GetValueOrDefault(TypeCampaignSdo.None),
                Name = this.Content != null ? (this.Content.FirstOrDefault(c => c.CultureName == userInterfaceCulture)?.Title ?? this.Content.FirstOrDefault(c => c.IsDefault)?.Title ?? this.Text) : this.Text,
                Description = string.Empty,
                ColorHeader = this.ColorHeader,
                ColorText = this.ColorText,
                PictoUrl = this.Image,
                CampaignMainColor = "#67BD52"
            };
        }
    }
}
