/*
 * Maps newsletter component types to editor metadata through three static lookup tables: the
 * filter section type, the Razor partial view path that renders the component in the edit zone,
 * and whether the component is a separator. GetSectionType falls back to Custom for types it does
 * not map. GetComponentPartialView indexes its dictionary directly, so every component type passed
 * to it must have an entry.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.Newsletter
{
    public static class NewsletterComponentTypeSdoExtensions
    {
        /// <summary>
        /// Only MyCampaign, MyEltaria and TopTrend have mappings, so Post or Picking, for example,
        /// yields Custom. The ContainsKey check avoids the KeyNotFoundException that direct
        /// indexing throws on a missing key.
        /// </summary>
        public static NewsletterFilterSectionTypeSdo GetSectionType(this NewsletterComponentTypeSdo nct)
        {
            if (!_maping.ContainsKey(nct))
            {
                return NewsletterFilterSectionTypeSdo.Custom;
            }
            return _maping[nct];
        }

        /// <summary>
        /// Throws KeyNotFoundException for a type absent from _newSectionPartialView, so a new
        /// component type needs a view path there before it can be rendered.
        /// </summary>
        public static string GetComponentPartialView(this NewsletterComponentTypeSdo nct)
        {
            return _newSectionPartialView[nct];
        }

        /// <summary>
        /// This concept is needed in the context of  the dnd view
        /// </summary>
        /// <param name="nlt"></param>
        /// <returns></returns>
        public static bool IsSeparator(this NewsletterComponentTypeSdo nlt)
        {
            // True only for Line and Space, the two entries in _separatorList.
            return _separatorList.Contains(nlt);
        }

        /// <summary>
        /// MyCampaign maps to the differently named CampaignPost, while the other two keys map to
        /// section types of the same name.
        /// </summary>
        static Dictionary<NewsletterComponentTypeSdo, NewsletterFilterSectionTypeSdo> _maping =
            new Dictionary<NewsletterComponentTypeSdo, NewsletterFilterSectionTypeSdo>()
            {
                {NewsletterComponentTypeSdo.MyCampaign, NewsletterFilterSectionTypeSdo.CampaignPost},
                {NewsletterComponentTypeSdo.MyEltaria, NewsletterFilterSectionTypeSdo.MyEltaria},
                {NewsletterComponentTypeSdo.TopTrend, NewsletterFilterSectionTypeSdo.TopTrend},
            };

        

        /// <summary>
        /// Editorial types (Title, Text, the image variants, Header) share one edito view. Post and
        /// the three filter-backed types share the filter view. Picking has its own view, and Line
        /// and Space share the separator view.
        /// </summary>
        static readonly Dictionary<NewsletterComponentTypeSdo, string> _newSectionPartialView =
            new Dictionary<NewsletterComponentTypeSdo, string>()
            {
                { NewsletterComponentTypeSdo.Title, "~/Views/Newsletter/edit/Zone/_displayOneEditoSection.cshtml" },
                { NewsletterComponentTypeSdo.Text, "~/Views/Newsletter/edit/Zone/_displayOneEditoSection.cshtml" },
                { NewsletterComponentTypeSdo.Image, "~/Views/Newsletter/edit/Zone/_displayOneEditoSection.cshtml" },
                { NewsletterComponentTypeSdo.ImageTextLeft, "~/Views/Newsletter/edit/Zone/_displayOneEditoSection.cshtml" },
                { NewsletterComponentTypeSdo.ImageTextTop, "~/Views/Newsletter/edit/Zone/_displayOneEditoSection.cshtml" },
                { NewsletterComponentTypeSdo.Picking, "~/Views/Newsletter/edit/Zone/_displayOnePickingSection.cshtml" },
                { NewsletterComponentTypeSdo.Post, "~/Views/Newsletter/edit/Zone/_displayOneFilterSection.cshtml" },
                { NewsletterComponentTypeSdo.MyCampaign, "~/Views/Newsletter/edit/Zone/_displayOneFilterSection.cshtml" },
                { NewsletterComponentTypeSdo.MyEltaria, "~/Views/Newsletter/edit/Zone/_displayOneFilterSection.cshtml" },
                { NewsletterComponentTypeSdo.TopTrend, "~/Views/Newsletter/edit/Zone/_displayOneFilterSection.cshtml" },
                { NewsletterComponentTypeSdo.Header, "~/Views/Newsletter/edit/Zone/_displayOneEditoSection.cshtml" },
                { NewsletterComponentTypeSdo.Space, "~/Views/Newsletter/edit/Zone/_displayOneSeparatorSection.cshtml"},
                { NewsletterComponentTypeSdo.Line, "~/Views/Newsletter/edit/Zone/_displayOneSeparatorSection.cshtml"}};

        /// <summary>
        /// These are the same two types that point at the separator partial view, so the two tables
        /// must change together.
        /// </summary>
        static List<NewsletterComponentTypeSdo> _separatorList = new List<NewsletterComponentTypeSdo>() { NewsletterComponentTypeSdo.Line, NewsletterComponentTypeSdo.Space };
    }
}
