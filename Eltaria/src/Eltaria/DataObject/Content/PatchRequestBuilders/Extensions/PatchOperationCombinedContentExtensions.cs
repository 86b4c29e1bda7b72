/*
 * Classifies a patch operation on a content by matching its operation kind and its path. Every
 * public predicate goes through the private Is check, which fails on a null operation or path
 * before anything else is read. IsAttribute then requires a bare attribute, while the language
 * helpers require a language filter on contents and, in some cases, a named value path. For
 * channels, categories and medias, the four predicates differ either by kind or by whether Value
 * is null, so at most one of them holds for a given operation.
 */
using System;
using Eltaria.DataObject.Common.PatchRequest;
using Eltaria.DataObject.Common.PatchRequest.Extensions;

namespace Eltaria.DataObject.Content.PatchRequestBuilders.Extensions
{
    /// <summary>
    /// Tells what a patch operation on a content does, from its kind and its path. Attribute names
    /// are compared without case. A remove that carries a value removes the listed items; one
    /// without a value removes them all.
    /// </summary>
    public static class PatchOperationCombinedContentExtensions
    {
        /// <summary>
        /// Contents is the attribute tested both by the whole-list predicates and by the language
        /// helpers. Language is the key read from the path's SubAttributes to find the filtered
        /// language.
        /// </summary>
        private const string Contents = "contents";
        private const string Language = "language";

        /// <summary>
        /// Shared gate for every predicate. It is true when the operation and its path exist, the
        /// kind matches, and the path's attribute name equals attribute ignoring case, so
        /// "channelIds" and "ChannelIds" both match. It short-circuits on a null operation or path,
        /// so callers can read Path after it returns true.
        /// </summary>
        private static bool Is(this PatchOperationCombined operation, OperationName op, string attribute)
        {
            return operation?.Path != null
                   && operation.Op == op
                   && string.Equals(operation.Path.AttributeName, attribute, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// A plain attribute of the content: no filter and no value path.
        /// </summary>
        private static bool IsAttribute(this PatchOperationCombined operation, OperationName op, string attribute)
        {
            // Adds two path checks after Is: no sub-attributes and no value path. A bare
            // "channelIds" matches, while the same attribute with a filter or a value path does
            // not.
            return operation.Is(op, attribute) && !operation.Path.HasSubAttributes() && operation.Path.ValuePath == null;
        }

        /// <summary>
        /// Requires a language entry in the path's sub-attributes. A null language accepts any
        /// language; otherwise the entry must equal it ignoring case, so "contents[language eq FR]"
        /// matches "fr". The value path is not checked here; each caller tests it itself.
        /// </summary>
        private static bool IsContentOfLanguage(this PatchOperationCombined operation, OperationName op, string language)
        {
            return operation.Is(op, Contents)
                   && operation.Path.SubAttributes.TryGetValue(Language, out var pathLanguage)
                   && (language == null || string.Equals(pathLanguage, language, StringComparison.OrdinalIgnoreCase));
        }

        private static bool IsContentValueOfLanguage(this PatchOperationCombined operation, OperationName op, string language, string valuePath)
        {
            // Compares the value path's attribute name ignoring case. With no value path the left
            // side is null, and string.Equals(null, null) is true, so a null valuePath argument
            // matches an operation that has no value path.
            return operation.IsContentOfLanguage(op, language)
                   && string.Equals(operation.Path.ValuePath?.AttributeName, valuePath, StringComparison.OrdinalIgnoreCase);
        }

        /// <summary>
        /// Replace and add differ by kind. The two removes differ only by whether Value is null, so
        /// a remove with a value matches the selective predicate and one without matches the all
        /// predicate.
        /// </summary>
        public static bool IsReplaceChannels(this PatchOperationCombined o) => o.IsAttribute(OperationName.Replace, "channelIds");
        public static bool IsAddSelectedChannels(this PatchOperationCombined o) => o.IsAttribute(OperationName.Add, "channelIds");
        public static bool IsRemoveSelectedChannels(this PatchOperationCombined o) => o.IsAttribute(OperationName.Remove, "channelIds") && o.Value != null;
        public static bool IsRemoveAllChannels(this PatchOperationCombined o) => o.IsAttribute(OperationName.Remove, "channelIds") && o.Value == null;

        public static bool IsReplaceCategories(this PatchOperationCombined o) => o.IsAttribute(OperationName.Replace, "categoryIds");
        public static bool IsAddSelectedCategories(this PatchOperationCombined o) => o.IsAttribute(OperationName.Add, "categoryIds");
        public static bool IsRemoveSelectedCategories(this PatchOperationCombined o) => o.IsAttribute(OperationName.Remove, "categoryIds") && o.Value != null;
        public static bool IsRemoveAllCategories(this PatchOperationCombined o) => o.IsAttribute(OperationName.Remove, "categoryIds") && o.Value == null;

        /// <summary>
        /// Only the end date has add and remove predicates; the start date can only be replaced.
        /// IsRemovePublicationEndDate accepts a remove with or without a value.
        /// </summary>
        public static bool IsReplacePublicationStartDate(this PatchOperationCombined o) => o.IsAttribute(OperationName.Replace, "publicationStartDate");
        public static bool IsAddPublicationEndDate(this PatchOperationCombined o) => o.IsAttribute(OperationName.Add, "publicationEndDate");
        public static bool IsRemovePublicationEndDate(this PatchOperationCombined o) => o.IsAttribute(OperationName.Remove, "publicationEndDate");
        public static bool IsReplacePublicationEndDate(this PatchOperationCombined o) => o.IsAttribute(OperationName.Replace, "publicationEndDate");

        public static bool IsReplaceChoiceType(this PatchOperationCombined o) => o.IsAttribute(OperationName.Replace, "choiceType");
        public static bool IsReplaceAuthorizedAnswersNumber(this PatchOperationCombined o) => o.IsAttribute(OperationName.Replace, "authorizedAnswersNumber");
        public static bool IsReplaceAuthorizedAnswersNumberSecondary(this PatchOperationCombined o) => o.IsAttribute(OperationName.Replace, "authorizedAnswersNumberSecondary");

        public static bool IsReplaceDelegatorUserId(this PatchOperationCombined o) => o.IsAttribute(OperationName.Replace, "delegatorUserId");
        public static bool IsAddOrReplaceDelegatorUserId(this PatchOperationCombined o) => o.IsAttribute(OperationName.Add, "delegatorUserId") || o.IsReplaceDelegatorUserId();

        /// <summary>
        /// The whole list of contents: "contents" without a language.
        /// </summary>
        public static bool IsReplaceContents(this PatchOperationCombined o) => o.IsAttribute(OperationName.Replace, Contents);
        /// <summary>
        /// Unlike channels, the remove on the bare contents attribute has no Value check, so any
        /// remove of the whole list matches IsRemoveAllContents.
        /// </summary>
        public static bool IsAddSelectedContents(this PatchOperationCombined o) => o.IsAttribute(OperationName.Add, Contents);
        public static bool IsRemoveAllContents(this PatchOperationCombined o) => o.IsAttribute(OperationName.Remove, Contents);

        /// <summary>
        /// The content of one language as a whole: "contents[language eq xx]". Without a language,
        /// the content of any language.
        /// </summary>
        public static bool IsReplaceContentByLanguage(this PatchOperationCombined o, string language) => o.IsContentOfLanguage(OperationName.Replace, language) && o.Path.ValuePath == null;
        /// <summary>
        /// language defaults to null, so a call without it matches a remove on any language's
        /// content. The ValuePath check keeps attribute removes, such as one on answers, from
        /// matching.
        /// </summary>
        public static bool IsRemoveContentByLanguage(this PatchOperationCombined o, string language = null) => o.IsContentOfLanguage(OperationName.Remove, language) && o.Path.ValuePath == null;

        /// <summary>
        /// A replace of an attribute of one language's content, whether or not the attribute is
        /// itself filtered (e.g. one answer by position).
        /// </summary>
        public static bool IsUpdateContentByLanguage(this PatchOperationCombined o, string language, string valuePath) => o.IsContentValueOfLanguage(OperationName.Replace, language, valuePath);

        /// <summary>
        /// The attribute of one language's content as a whole: "contents[language eq xx].attribute".
        /// </summary>
        public static bool IsReplaceContentAttributeByLanguage(this PatchOperationCombined o, string language, string valuePath) => o.IsContentValueOfLanguage(OperationName.Replace, language, valuePath) && !o.Path.ValuePath.HasSubAttributes();
        public static bool IsAddContentAttributeByLanguage(this PatchOperationCombined o, string language, string valuePath) => o.IsContentValueOfLanguage(OperationName.Add, language, valuePath) && !o.Path.ValuePath.HasSubAttributes();

        /// <summary>
        /// withSubAttributes also accepts a filtered attribute, e.g. one answer by position.
        /// </summary>
        public static bool IsRemoveContentAttributeByLanguage(this PatchOperationCombined o, string language, string valuePath, bool withSubAttributes)
            => o.IsContentValueOfLanguage(OperationName.Remove, language, valuePath) && (withSubAttributes || !o.Path.ValuePath.HasSubAttributes());

        /// <summary>
        /// Delegates to the add predicate, so only an unfiltered answers attribute matches. An add
        /// aimed at one answer by position is not recognised here.
        /// </summary>
        public static bool IsAddAnswersByLanguage(this PatchOperationCombined o, string language) => o.IsAddContentAttributeByLanguage(language, "answers");

        /// <summary>
        /// "contents.answers[position eq n]": one answer removed in every language.
        /// </summary>
        public static bool IsRemoveAnswerByPosition(this PatchOperationCombined o, int position)
        {
            // Uses Is directly rather than the language helpers, because the path must carry no
            // language filter; the position filter sits on the answers value path instead.
            // Position 2 is compared as position.ToString(), that is "2".
            return o.Is(OperationName.Remove, Contents)
                   && !o.Path.HasSubAttributes()
                   && string.Equals(o.Path.ValuePath?.AttributeName, "answers", StringComparison.OrdinalIgnoreCase)
                   && o.Path.ValuePath.HasOneSubAttribute("position", position.ToString());
        }

        /// <summary>
        /// None of the medias predicates checks whether mediaIds is itself filtered. The two
        /// removes split on Value, as the channel predicates do.
        /// </summary>
        public static bool IsReplaceMediasByLanguage(this PatchOperationCombined o, string language) => o.IsContentValueOfLanguage(OperationName.Replace, language, "mediaIds");
        public static bool IsAddSelectedMediasByLanguage(this PatchOperationCombined o, string language) => o.IsContentValueOfLanguage(OperationName.Add, language, "mediaIds");
        public static bool IsRemoveSelectedMediasByLanguage(this PatchOperationCombined o, string language) => o.IsContentValueOfLanguage(OperationName.Remove, language, "mediaIds") && o.Value != null;
        public static bool IsRemoveAllMediasByLanguage(this PatchOperationCombined o, string language) => o.IsContentValueOfLanguage(OperationName.Remove, language, "mediaIds") && o.Value == null;
    }
}
