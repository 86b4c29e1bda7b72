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
        /// Overwrites Text on this instance and returns the instance itself, so the cached object
        /// is mutated rather than copied.
        /// </summary>
        internal CategoryInfoSdo GetSdo(List<string> userContentCultures)
        {
            // Throws when no content matches the user cultures and none is marked default.
            var content = SurveySdoMapper.GetContent(this.ContentList, userContentCultures);

            this.Text = content.Text;

            return this;
        }
    }
}
