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
        /// Fills the localized fields on a new proposition and returns it, leaving the cached
        /// object as it is.
        /// </summary>
        internal PropositionInfoSdo GetSdo(List<string> userContentCultures)
        {
            var content = SurveySdoMapper.GetContent(ContentList, userContentCultures);
            var sdo = new PropositionInfoSdo { Id = Id, CanAddMedia = CanAddMedia };
            // Field names differ between content and target: Description becomes SummaryText,
            // SubmitText becomes CategoryPreviewText.
            sdo.SummaryText = content.Description;
            sdo.TitlePlaceholder = content.Title;
            sdo.TextPlaceholder = content.Text;
            sdo.ImageLabel = content.ImageLabel;
            sdo.TitleLabel = content.TitleLabel;
            sdo.TextLabel = content.TextLabel;
            sdo.CategoryPreviewText = content.SubmitText;

            // Categories are sorted by Position first. Each one is then localized the same way,
            // into a new category.
            sdo.CategoryList = CategoryCachedList.OrderBy(item => item.Position).Select(item => item.GetSdo(userContentCultures)).ToList();

            return sdo;
        }
    }
}
