using System.Collections.Generic;
using Eltaria.DataObject.Questionnaire.Survey.Mapper;

namespace Eltaria.DataObject.Questionnaire.Survey
{
    /// <summary>
    /// Category with all its cached language variants; GetSdo resolves one language.
    /// </summary>
    public class CategoryInfoCachedSdo : CategoryInfoSdo
    {
        public List<SurveyCachedContentSdo> ContentList { get; set; }

        /// <summary>
        /// Returns a new category with the text of the user's language, so the cached object is
        /// left as it is.
        /// </summary>
        internal CategoryInfoSdo GetSdo(List<string> userContentCultures)
        {
            // Throws when no content matches the user cultures and none is marked default.
            var content = SurveySdoMapper.GetContent(this.ContentList, userContentCultures);

            return new CategoryInfoSdo { Id = Id, Position = Position, Text = content.Text };
        }
    }
}
