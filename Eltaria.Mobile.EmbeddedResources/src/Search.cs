/*
 * Gathers strings from two resource tables: facet and filter labels come from Facets through
 * GetFacetString, and search screen texts come from SearchView through GetSearchString. Both
 * helpers resolve the key against CultureInfo.CurrentUICulture on every property read, using the
 * property's name, via nameof, as the key. A new property must call the helper for the table that
 * holds its key; calling the other one looks in the wrong table and returns null for a key found
 * only in the first.
 */
using Eltaria.Mobile.EmbeddedResources.Strings;
using System.Globalization;
using System.Text;

namespace Eltaria.Mobile.EmbeddedResources
{
    /// <summary>
    /// Provides access to the localized strings for the facets and the search view
    /// </summary>
    public static class Search
    {
        /// <summary>
        /// Used by every property down to ExternalFacetJoin, including TxtResults, TxtResult and
        /// the Filter entries, so all of those keys live in Facets even where the name does not
        /// start with Facet.
        /// </summary>
        private static string GetFacetString(string value) => Facets.ResourceManager.GetString(value, CultureInfo.CurrentUICulture);

        public static string FacetCategories => GetFacetString(nameof(FacetCategories));

        public static string FacetChannels => GetFacetString(nameof(FacetChannels));

        public static string FacetSocialNetworks => GetFacetString(nameof(FacetSocialNetworks));

        public static string FacetContentType => GetFacetString(nameof(FacetContentType));

        public static string FacetContentState => GetFacetString(nameof(FacetContentState));

        public static string FacetDisplayType => GetFacetString(nameof(FacetDisplayType));

        public static string FacetTargetNetwork => GetFacetString(nameof(FacetTargetNetwork));

        public static string InternalContent => GetFacetString(nameof(InternalContent));

        /// <summary>
        /// Plural and singular result labels are two keys, and the caller decides which one fits
        /// its count.
        /// </summary>
        public static string TxtResults => GetFacetString(nameof(TxtResults));

        public static string TxtResult => GetFacetString(nameof(TxtResult));

        public static string FilterIdea => GetFacetString(nameof(FilterIdea));

        public static string FilterUgcLink => GetFacetString(nameof(FilterUgcLink));

        public static string FilterUgcWrite => GetFacetString(nameof(FilterUgcWrite));

        public static string FilterPolls => GetFacetString(nameof(FilterPolls));

        public static string FilterSocialNetwork => GetFacetString(nameof(FilterSocialNetwork));

        public static string FilterStateDraft => GetFacetString(nameof(FilterStateDraft));

        public static string FilterStateWaitingValidation => GetFacetString(nameof(FilterStateWaitingValidation));

        public static string FilterStateScheduled => GetFacetString(nameof(FilterStateScheduled));

        public static string FilterStatePublished => GetFacetString(nameof(FilterStatePublished));

        public static string FilterStateRefused => GetFacetString(nameof(FilterStateRefused));

        public static string FilterStateProcessingError => GetFacetString(nameof(FilterStateProcessingError));

        public static string FilterStateProcessing => GetFacetString(nameof(FilterStateProcessing));

        public static string ExternalFacetReconnectTxt => GetFacetString(nameof(ExternalFacetReconnectTxt));

        public static string ExternalFacetJoin => GetFacetString(nameof(ExternalFacetJoin));

        /// <summary>
        /// A second lookup, scoped to the SearchView table and used only by the last three
        /// properties.
        /// </summary>
        private static string GetSearchString(string value) => SearchView.ResourceManager.GetString(value, CultureInfo.CurrentUICulture);

        public static string SearchPlaceHolder => GetSearchString(nameof(SearchPlaceHolder));

        public static string TxtLastViewedLabel => GetSearchString(nameof(TxtLastViewedLabel));

        public static string TxtPreviousSearches => GetSearchString(nameof(TxtPreviousSearches));
    }
}
