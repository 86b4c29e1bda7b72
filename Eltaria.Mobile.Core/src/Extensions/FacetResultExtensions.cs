/*
 * Derives a display label and a sort rank for one facet value, based on the facet it belongs to.
 * For enum-backed facets, the value's Filter text is parsed into the matching enum, ignoring case,
 * and then mapped to a localized resource string or to the capitalized enum name. Text that does
 * not parse throws InvalidCastException; there is no fallback label. Enum.TryParse also accepts
 * numeric text, so a Filter of "7" parses even when no member has that value, and that number then
 * becomes the label.
 */
using Eltaria.DataObject.Post;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Search;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Search.Models.Search;

namespace Eltaria.Mobile.Core.Extensions
{
    using Search = Eltaria.Mobile.EmbeddedResources.Search;

    public static class FacetResultExtensions
    {
        /// <summary>
        /// The facet name and the shared selected-filter map are handed on unchanged, so every
        /// filter of one facet sees the same selection dictionary.
        /// </summary>
        public static FilterViewModel ToFilterViewModel(this FacetResult filter, string facetName, IDictionary<string, FacetResult> selectedFilters)
        {
            return new FilterViewModel(filter, facetName, selectedFilters);
        }

        public static string GetDisplayName(this FacetResult filter, string facetName)
        {
            // socialNetwork shows eltaria as the internal-content text and any other network by
            // its capitalized name. targetNetwork adds a threshold: a parsed value whose
            // underlying integer is 2 or less gets the generic social-network filter text, and
            // only values above 2 get their own label. The eltaria check sits inside that branch,
            // so eltaria reaches the internal-content text only when its value exceeds 2. In state
            // and displayType, members without their own case fall back to the capitalized enum
            // name. UGC is labelled with the capitalized eltaria name. Unlisted facets use Name,
            // or an empty string when Name is null.
            return facetName switch
            {
                "socialNetwork" => Enum.TryParse(filter.Filter.ToString(), true, out SocialNetworkNameSdo socialNetwork) ?
                                        socialNetwork == SocialNetworkNameSdo.eltaria ?
                                            Search.InternalContent :
                                            socialNetwork.ToString().ToFirstLetterUpperCase() :
                                            throw new InvalidCastException($"Cannot convert social network FacetResult.Filter ({filter.Filter}) to SocialNetworkNameSdo enum"),
                "targetNetwork" => Enum.TryParse(filter.Filter.ToString(), true, out SocialNetworkNameSdo targetNetwork) ?
                                        (int)targetNetwork > 2 ?
                                            targetNetwork == SocialNetworkNameSdo.eltaria ?
                                            Search.InternalContent :
                                            targetNetwork.ToString().ToFirstLetterUpperCase() : Search.FilterSocialNetwork :
                                            throw new InvalidCastException($"Cannot convert social network FacetResult.Filter ({filter.Filter}) to SocialNetworkNameSdo enum"),
                "type" => Enum.TryParse(filter.Filter.ToString(), true, out PostSocTypeSdo type) ?
                            type.ToString().ToFirstLetterUpperCase() :
                            throw new InvalidCastException($"Cannot convert type FacetResult.Filter ({filter.Filter}) to PostSocTypeSdo enum"),
                "state" => Enum.TryParse(filter.Filter.ToString(), true, out PostSocStateSdo state) ?
                            state switch
                            {
                                PostSocStateSdo.draft => Search.FilterStateDraft,
                                PostSocStateSdo.waitingvalidation => Search.FilterStateWaitingValidation,
                                PostSocStateSdo.refused => Search.FilterStateRefused,
                                PostSocStateSdo.Scheduled => Search.FilterStateScheduled,
                                PostSocStateSdo.published => Search.FilterStatePublished,
                                PostSocStateSdo.processing => Search.FilterStateProcessing,
                                PostSocStateSdo.processingerror => Search.FilterStateProcessingError,
                                _ => state.ToString().ToFirstLetterUpperCase()
                            } :
                            throw new InvalidCastException($"Cannot convert State FacetResult.Filter ({filter.Filter}) to PostSocStateSdo enum"),
                "displayType" => Enum.TryParse(filter.Filter.ToString(), true, out PostDisplayTypeSdo displayType) ?
                                    displayType switch
                                    {
                                        PostDisplayTypeSdo.UgcLink => Search.FilterUgcLink,
                                        PostDisplayTypeSdo.UgcWrite => Search.FilterUgcWrite,
                                        PostDisplayTypeSdo.UgcIdea => Search.FilterIdea,
                                        PostDisplayTypeSdo.UGC => SocialNetworkNameSdo.eltaria.ToString().ToFirstLetterUpperCase(),
                                        PostDisplayTypeSdo.UgcPoll => Search.FilterPolls,
                                        _ => displayType.ToString().ToFirstLetterUpperCase(),
                                    } :
                            throw new InvalidCastException($"Cannot convert State FacetResult.Filter ({filter.Filter}) to PostSocStateSdo enum"),
                _ => filter.Name?.ToString() ?? string.Empty,
            };
        }

        /// <summary>
        /// Ranks are small integers within a facet. Unranked members, and facets without a case
        /// such as type or categories, get int.MaxValue, which puts them after every ranked value
        /// when sorted ascending. The method itself breaks no ties among them.
        /// </summary>
        public static int GetOrder(this FacetResult filter, string facetName)
        {
            // socialNetwork and targetNetwork share one ranking: eltaria 1, facebook 2, everything
            // else int.MaxValue. For state the order is draft 1, waitingvalidation 2, refused 3,
            // Scheduled 4, published 5, while processing and processingerror get int.MaxValue. For
            // displayType it is UgcWrite 1, UGC 2, UgcIdea 3, UgcLink 4, and UgcPoll gets
            // int.MaxValue. Facets without a case do not parse Filter at all, so they never throw.
            return facetName switch
            {
                "socialNetwork" or "targetNetwork" => Enum.TryParse(filter.Filter.ToString(), true, out SocialNetworkNameSdo socialNetwork) ?
                                        socialNetwork switch
                                        {
                                            SocialNetworkNameSdo.eltaria => 1,
                                            SocialNetworkNameSdo.facebook => 2,
                                            _ => int.MaxValue
                                        } :
                                        throw new InvalidCastException($"Cannot convert social network FacetResult.Filter ({filter.Filter}) to SocialNetworkNameSdo enum"),
                "state" => Enum.TryParse(filter.Filter.ToString(), true, out PostSocStateSdo state) ?
                            state switch
                            {
                                PostSocStateSdo.Scheduled => 4,
                                PostSocStateSdo.waitingvalidation => 2,
                                PostSocStateSdo.draft => 1,
                                PostSocStateSdo.published => 5,
                                PostSocStateSdo.refused => 3,
                                _ => int.MaxValue
                            } :
                            throw new InvalidCastException($"Cannot convert State FacetResult.Filter ({filter.Filter}) to PostSocStateSdo enum"),
                "displayType" => Enum.TryParse(filter.Filter.ToString(), true, out PostDisplayTypeSdo displayType) ?
                                    displayType switch
                                    {
                                        PostDisplayTypeSdo.UGC => 2,
                                        PostDisplayTypeSdo.UgcLink => 4,
                                        PostDisplayTypeSdo.UgcWrite => 1,
                                        PostDisplayTypeSdo.UgcIdea => 3,
                                        _ => int.MaxValue
                                    } :
                            throw new InvalidCastException($"Cannot convert State FacetResult.Filter ({filter.Filter}) to PostSocStateSdo enum"),
                _ => int.MaxValue,
            };
        }
    }
}
