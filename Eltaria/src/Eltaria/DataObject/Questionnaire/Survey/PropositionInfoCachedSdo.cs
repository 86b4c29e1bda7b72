using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.Questionnaire.Survey.Mapper;

namespace Eltaria.DataObject.Questionnaire.Survey
{
    /// <summary>
    /// Proposition settings with per-language content and cached categories.
    /// </summary>
    public class PropositionInfoCachedSdo : PropositionInfoSdo
    {
        public List<SurveyCachedContentSdo> ContentList { get; set; }
        public List<CategoryInfoCachedSdo> CategoryCachedList { get; set; }

        /// <summary>
        /// Fills the localized fields on this same instance and returns it, changing the cached
        /// object.
        /// </summary>
        internal PropositionInfoSdo GetSdo(List<string> userContentCultures)
        {
            var content = SurveySdoMapper.GetContent(ContentList, userContentCultures);
            // Field names differ between content and target: Description becomes SummaryText,
            // SubmitText becomes CategoryPreviewText.
            this.SummaryText = content.Description;
            this.TitlePlaceholder = content.Title;
            this.TextPlaceholder = content.Text;
            this.ImageLabel = content.ImageLabel;
            this.TitleLabel = content.TitleLabel;
            this.TextLabel = content.TextLabel;
            this.CategoryPreviewText = content.SubmitText;

            // Categories are sorted by Position first. Each one is then localized the same way and
            // mutates its own cached item.
            this.CategoryList = CategoryCachedList.OrderBy(item => item.Position).Select(item => item.GetSdo(userContentCultures)).ToList();

            return this;
        }
    }
}
