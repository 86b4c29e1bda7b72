/*
 * Answers questions about the operation list of a patch request: whether an operation of a given
 * kind (replace channels, remove one language's content, add medias and so on) is present, or
 * which operation that is. Each lookup first calls HasOperations, so a request with no operations
 * gives false or null without running any predicate, then filters Operations with a predicate from
 * the operation extensions. Most lookups use SingleOrDefault, which finds the match and also
 * requires that at most one operation of that kind appears. A second match makes it throw
 * InvalidOperationException, which is rethrown as InvalidPatchRequestException naming the
 * duplicated kind. The Has methods return whether a match exists; the Get methods return the
 * matching operation itself or null.
 */
using Eltaria.DataObject.Common.PatchRequest;
using Eltaria.DataObject.Common.PatchRequest.Exceptions;
using Eltaria.DataObject.Common.PatchRequest.Extensions;
using Eltaria.DataObject.Extensions;
using System;
using System.Linq;

namespace Eltaria.DataObject.Content.PatchRequestBuilders.Extensions
{
    /// <summary>
    /// Every method is a static extension that only reads the request and never changes Operations,
    /// so the checks can run in any order and be repeated on the same request.
    /// </summary>
    public static class PatchBaseContentCreationExtensions
    {
        /// <summary>
        /// True when exactly one operation satisfies IsReplaceChannels and false when none does;
        /// two or more make SingleOrDefault throw, so the call also checks that channel ids are
        /// replaced at most once in the request.
        /// </summary>
        public static bool HasReplaceChannelsOperation(this PatchBaseContentCreationSdo patchRequest)
        {
            try
            {
                // The emptiness check sits inside the try here, so an InvalidOperationException
                // raised by it would also be reported as a duplicate-operation error; the Get
                // methods further down keep this check outside the try.
                if (!patchRequest.HasOperations())
                {
                    return false;
                }
                // Comparing the SingleOrDefault result with null turns the one-or-none lookup into
                // a bool: one match gives the operation and so true, zero matches give the default
                // null and so false.
                return patchRequest.Operations.SingleOrDefault(o => o.IsReplaceChannels()) != null;
            }
            catch (InvalidOperationException e)
            {
                // Callers only have to handle InvalidPatchRequestException for a malformed
                // request, and the LINQ exception is kept as the inner exception.
                throw new InvalidPatchRequestException("Impossible d'avoir plusieurs replace de channelIds dans la même requête", e);
            }
        }

        /// <summary>
        /// Same one-or-none rule, applied to operations that replace the contents.
        /// </summary>
        public static bool HasReplaceContentsOperation(this PatchBaseContentCreationSdo patchRequest)
        {
            try
            {
                if (!patchRequest.HasOperations())
                {
                    return false;
                }
                return patchRequest.Operations.SingleOrDefault(o => o.IsReplaceContents()) != null;
            }
            catch (InvalidOperationException e)
            {
                throw new InvalidPatchRequestException("Impossible d'avoir plusieurs replace de contents dans la même requête", e);
            }
        }

        /// <summary>
        /// Narrows the content replace to one language: two replaces for the same language throw,
        /// while replaces for different languages, say one for en and one for fr, pass because each
        /// call counts only operations for its own language.
        /// </summary>
        public static bool HasReplaceContentByLanguageOperation(this PatchBaseContentCreationSdo patchRequest, string language)
        {
            try
            {
                if (!patchRequest.HasOperations())
                {
                    return false;
                }
                return patchRequest.Operations.SingleOrDefault(o => o.IsReplaceContentByLanguage(language)) != null;
            }
            catch (InvalidOperationException e)
            {
                throw new InvalidPatchRequestException("Impossible d'avoir plusieurs replace de contents dans la même requête pour une langue donnée", e);
            }
        }

        /// <summary>
        /// Counts update operations on a single attribute of one language's content, named by
        /// valuePath; duplicates are judged per language and attribute pair, so updates of two
        /// different attributes in the same language do not collide here.
        /// </summary>
        public static bool HasUpdateContentByLanguageOperation(this PatchBaseContentCreationSdo patchRequest, string language, string valuePath)
        {
            try
            {
                if (!patchRequest.HasOperations())
                {
                    return false;
                }
                return patchRequest.Operations.SingleOrDefault(o => o.IsUpdateContentByLanguage(language, valuePath)) != null;
            }
            catch (InvalidOperationException e)
            {
                throw new InvalidPatchRequestException("Impossible d'avoir plusieurs update de contents dans la même requête pour une langue donnée et un attribut donné", e);
            }
        }

        /// <summary>
        /// Picks out updates on the answers attribute of one language whose path carries a position
        /// sub-attribute equal to the given number; two updates of answer 2 throw, while an update
        /// of answer 2 and one of answer 3 match separate calls.
        /// </summary>
        public static bool HasUpdateAnswerByLanguageOperation(this PatchBaseContentCreationSdo patchRequest, string language, int position)
        {
            try
            {
                if (!patchRequest.HasOperations())
                {
                    return false;
                }
                // The position is compared as text: position.ToString() turns 2 into "2", and that
                // string must equal the position sub-attribute in the operation's path for the
                // operation to count.
                return patchRequest.Operations.SingleOrDefault(o => o.IsUpdateContentByLanguage(language, "answers") && o.Path.HasOneSubAttribute("position", position.ToString())) != null;
            }
            catch (InvalidOperationException e)
            {
                throw new InvalidPatchRequestException("Impossible d'avoir plusieurs update de la même réponse dans la même langue", e);
            }
        }

        /// <summary>
        /// Counts updates of a language's answers that address the list as a whole: the operation's
        /// ValuePath must carry no sub-attributes, which sets it apart from the per-position update
        /// in the check above that looks for a position sub-attribute.
        /// </summary>
        public static bool HasReplaceAnswersByLanguageOperation(this PatchBaseContentCreationSdo patchRequest, string language)
        {
            try
            {
                if (!patchRequest.HasOperations())
                {
                    return false;
                }
                return patchRequest.Operations.SingleOrDefault(o => o.IsUpdateContentByLanguage(language, "answers") && !o.Path.ValuePath.HasSubAttributes()) != null;
            }
            catch (InvalidOperationException e)
            {
                throw new InvalidPatchRequestException("Impossible d'avoir plusieurs replace des réponse dans la même requête pour une langue donnée", e);
            }
        }

        /// <summary>
        /// One-or-none check for adding selected contents; GetAddSelectedContentsOperation uses the
        /// same predicate and message when the operation itself is needed.
        /// </summary>
        public static bool HasAddSelectedContentsOperation(this PatchBaseContentCreationSdo patchRequest)
        {
            try
            {
                if (!patchRequest.HasOperations())
                {
                    return false;
                }
                return patchRequest.Operations.SingleOrDefault(o => o.IsAddSelectedContents()) != null;
            }
            catch (InvalidOperationException e)
            {
                throw new InvalidPatchRequestException("Impossible d'avoir plusieurs add de contents dans la même requête", e);
            }
        }

        /// <summary>
        /// Unlike the checks around it, this one uses Any, so it never throws on duplicates: any
        /// number of per-language content removes, in one language or several, just yield true. The
        /// overload below, which takes a language, is the one that rejects two removes for the same
        /// language.
        /// </summary>
        public static bool HasRemoveContentsByLanguageOperation(this PatchBaseContentCreationSdo patchRequest)
        {
            if (!patchRequest.HasOperations())
            {
                return false;
            }
            return patchRequest.Operations.Any(o => o.IsRemoveContentByLanguage());
        }

        /// <summary>
        /// Only removes for the given language are counted, so duplicates are detected per language
        /// rather than across the whole request.
        /// </summary>
        public static bool HasRemoveContentByLanguageOperation(this PatchBaseContentCreationSdo patchRequest, string language)
        {
            try
            {
                if (!patchRequest.HasOperations())
                {
                    return false;
                }
                return patchRequest.Operations.SingleOrDefault(o => o.IsRemoveContentByLanguage(language)) != null;
            }
            catch (InvalidOperationException e)
            {
                throw new InvalidPatchRequestException("Impossible d'avoir plusieurs remove de contents dans la même requête pour une même langue", e);
            }
        }

        /// <summary>
        /// Targets a replace of one attribute, named by valuePath, inside one language's content; a
        /// second replace of the same attribute in the same language throws.
        /// </summary>
        public static bool HasReplaceContentAttributeByLanguageOperation(this PatchBaseContentCreationSdo patchRequest, string language, string valuePath)
        {

            try
            {
                if (!patchRequest.HasOperations())
                {
                    return false;
                }
                return patchRequest.Operations.SingleOrDefault(o => o.IsReplaceContentAttributeByLanguage(language, valuePath)) != null;
            }
            catch (InvalidOperationException e)
            {
                throw new InvalidPatchRequestException("Impossible d'avoir plusieurs replace d'un attribut de contents dans la même requête pour une même langue", e);
            }
        }

        /// <summary>
        /// Add counterpart of the attribute replace check: at most one add per language and
        /// attribute.
        /// </summary>
        public static bool HasAddContentAttributeByLanguageOperation(this PatchBaseContentCreationSdo patchRequest, string language, string valuePath)
        {

            try
            {
                if (!patchRequest.HasOperations())
                {
                    return false;
                }
                return patchRequest.Operations.SingleOrDefault(o => o.IsAddContentAttributeByLanguage(language, valuePath)) != null;
            }
            catch (InvalidOperationException e)
            {
                throw new InvalidPatchRequestException("Impossible d'avoir plusieurs add d'un attribut de contents dans la même requête pour une même langue", e);
            }
        }

        /// <summary>
        /// Remove counterpart of the attribute checks; the predicate receives false as its third
        /// argument, and duplicates are again judged per language and attribute.
        /// </summary>
        public static bool HasRemoveContentAttributeByLanguageOperation(this PatchBaseContentCreationSdo patchRequest, string language, string valuePath)
        {

            try
            {
                if (!patchRequest.HasOperations())
                {
                    return false;
                }
                return patchRequest.Operations.SingleOrDefault(o => o.IsRemoveContentAttributeByLanguage(language, valuePath, false)) != null;
            }
            catch (InvalidOperationException e)
            {
                throw new InvalidPatchRequestException("Impossible d'avoir plusieurs remove d'un attribut de contents dans la même requête pour une même langue", e);
            }
        }

        /// <summary>
        /// Counts removes of the answer at the given position; this check takes no language, only
        /// the position, and two matching removes throw.
        /// </summary>
        public static bool HasRemoveAnswerByPositionOperation(this PatchBaseContentCreationSdo patchRequest, int position)
        {

            try
            {
                if (!patchRequest.HasOperations())
                {
                    return false;
                }
                return patchRequest.Operations.SingleOrDefault(o => o.IsRemoveAnswerByPosition(position)) != null;
            }
            catch (InvalidOperationException e)
            {
                throw new InvalidPatchRequestException("Impossible d'avoir plusieurs remove de la même réponse", e);
            }
        }

        /// <summary>
        /// True when a single remove-all of contents is present; more than one matching operation
        /// throws.
        /// </summary>
        public static bool HasRemoveAllContentsOperation(this PatchBaseContentCreationSdo patchRequest)
        {
            try
            {
                if (!patchRequest.HasOperations())
                {
                    return false;
                }
                return patchRequest.Operations.SingleOrDefault(o => o.IsRemoveAllContents()) != null;
            }
            catch (InvalidOperationException e)
            {
                throw new InvalidPatchRequestException("Impossible d'avoir un removeAll contents sur une requête", e);
            }
        }

        /// <summary>
        /// Channel counterpart of the remove-all check. The doubled Operation in the name is part
        /// of its public signature, so callers must use it as spelled.
        /// </summary>
        public static bool HasRemoveAllChannelsOperationOperation(this PatchBaseContentCreationSdo patchRequest)
        {
            try
            {
                if (!patchRequest.HasOperations())
                {
                    return false;
                }
                return patchRequest.Operations.SingleOrDefault(o => o.IsRemoveAllChannels()) != null;
            }
            catch (InvalidOperationException e)
            {
                throw new InvalidPatchRequestException("Impossible d'avoir plusieurs removeAll de channelIds dans la même requête", e);
            }
        }

        /// <summary>
        /// One-or-none check for adding selected channels; it shares its predicate and message with
        /// GetAddSelectedChannelsOperation, so both report duplicates the same way.
        /// </summary>
        public static bool HasAddSelectedChannelsOperation(this PatchBaseContentCreationSdo patchRequest)
        {
            try
            {
                if (!patchRequest.HasOperations())
                {
                    return false;
                }
                return patchRequest.Operations.SingleOrDefault(o => o.IsAddSelectedChannels()) != null;
            }
            catch (InvalidOperationException e)
            {
                throw new InvalidPatchRequestException("Impossible d'avoir plusieurs add de channelIds dans la même requête", e);
            }
        }

        /// <summary>
        /// At most one replace of the publication start date may appear in a request.
        /// </summary>
        public static bool HasReplacePublicationStartDateOperation(this PatchBaseContentCreationSdo patchRequest)
        {
            try
            {
                if (!patchRequest.HasOperations())
                {
                    return false;
                }
                return patchRequest.Operations.SingleOrDefault(o => o.IsReplacePublicationStartDate()) != null;
            }
            catch (InvalidOperationException e)
            {
                throw new InvalidPatchRequestException("Impossible d'avoir plusieurs replace de publicationStartDate dans la même requête", e);
            }
        }

        /// <summary>
        /// Same rule for the secondary authorized answers number, matched by its own predicate,
        /// separate from the one used for authorizedAnswersNumber just below.
        /// </summary>
        public static bool HasReplaceAuthorizedAnswersNumberSecondaryOperation(this PatchBaseContentCreationSdo patchRequest)
        {
            try
            {
                if (!patchRequest.HasOperations())
                {
                    return false;
                }
                return patchRequest.Operations.SingleOrDefault(o => o.IsReplaceAuthorizedAnswersNumberSecondary()) != null;
            }
            catch (InvalidOperationException e)
            {
                throw new InvalidPatchRequestException("Impossible d'avoir plusieurs replace de authorizedAnswersNumberSecondary dans la même requête", e);
            }
        }

        /// <summary>
        /// One-or-none check for replacing the authorized answers number.
        /// </summary>
        public static bool HasReplaceAuthorizedAnswersNumberOperation(this PatchBaseContentCreationSdo patchRequest)
        {
            try
            {
                if (!patchRequest.HasOperations())
                {
                    return false;
                }
                return patchRequest.Operations.SingleOrDefault(o => o.IsReplaceAuthorizedAnswersNumber()) != null;
            }
            catch (InvalidOperationException e)
            {
                throw new InvalidPatchRequestException("Impossible d'avoir plusieurs replace de authorizedAnswersNumber dans la même requête", e);
            }
        }

        /// <summary>
        /// One-or-none check for replacing the choice type.
        /// </summary>
        public static bool HasReplaceChoiceTypeOperation(this PatchBaseContentCreationSdo patchRequest)
        {
            try
            {
                if (!patchRequest.HasOperations())
                {
                    return false;
                }
                return patchRequest.Operations.SingleOrDefault(o => o.IsReplaceChoiceType()) != null;
            }
            catch (InvalidOperationException e)
            {
                throw new InvalidPatchRequestException("Impossible d'avoir plusieurs replace de choiceType dans la même requête", e);
            }
        }

        /// <summary>
        /// The publication end date has three checks, add, remove and replace, each limited to one
        /// operation of its own kind; none of these methods compares one kind against another.
        /// </summary>
        public static bool HasAddPublicationEndDateOperation(this PatchBaseContentCreationSdo patchRequest)
        {
            try
            {
                if (!patchRequest.HasOperations())
                {
                    return false;
                }
                return patchRequest.Operations.SingleOrDefault(o => o.IsAddPublicationEndDate()) != null;
            }
            catch (InvalidOperationException e)
            {
                throw new InvalidPatchRequestException("Impossible d'avoir plusieurs add de publicationEndDate dans la même requête", e);
            }
        }

        /// <summary>
        /// Remove side of the publication end date checks, with the same one-or-none rule.
        /// </summary>
        public static bool HasRemovePublicationEndDateOperation(this PatchBaseContentCreationSdo patchRequest)
        {
            try
            {
                if (!patchRequest.HasOperations())
                {
                    return false;
                }
                return patchRequest.Operations.SingleOrDefault(o => o.IsRemovePublicationEndDate()) != null;
            }
            catch (InvalidOperationException e)
            {
                throw new InvalidPatchRequestException("Impossible d'avoir plusieurs remove de publicationEndDate dans la même requête", e);
            }
        }

        /// <summary>
        /// Replace side of the publication end date checks, with the same one-or-none rule.
        /// </summary>
        public static bool HasReplacePublicationEndDateOperation(this PatchBaseContentCreationSdo patchRequest)
        {
            try
            {
                if (!patchRequest.HasOperations())
                {
                    return false;
                }
                return patchRequest.Operations.SingleOrDefault(o => o.IsReplacePublicationEndDate()) != null;
            }
            catch (InvalidOperationException e)
            {
                throw new InvalidPatchRequestException("Impossible d'avoir plusieurs replace de publicationEndDate dans la même requête", e);
            }
        }

        /// <summary>
        /// Bool form of GetRemoveSelectedChannelsOperation; both throw on a second remove of
        /// selected channels with the same message.
        /// </summary>
        public static bool HasRemoveSelectedChannelsOperation(this PatchBaseContentCreationSdo patchRequest)
        {
            try
            {
                if (!patchRequest.HasOperations())
                {
                    return false;
                }
                return patchRequest.Operations.SingleOrDefault(o => o.IsRemoveSelectedChannels()) != null;
            }
            catch (InvalidOperationException e)
            {
                throw new InvalidPatchRequestException("Impossible d'avoir plusieurs remove de channelIds dans la même requête", e);
            }
        }

        /// <summary>
        /// Gate used by every lookup here, directly or through
        /// GetAddOrReplaceDelegatorUserIdOperation: it reads Operations through Safe() and reports
        /// whether at least one element exists. It extends the base PatchRequest, so it serves both
        /// the content-creation requests and plain patch requests.
        /// </summary>
        public static bool HasOperations(this PatchRequest patchRequest)
        {

            return patchRequest.Operations.Safe().Any();
        }

        /// <summary>
        /// Returns the single remove-selected-channels operation so its value can be read, or null
        /// when the request has no operations or none of that kind. The guard runs before the try,
        /// so only a failure of the query itself is translated.
        /// </summary>
        public static PatchOperationCombined GetRemoveSelectedChannelsOperation(this PatchBaseContentCreationSdo patchRequest)
        {
            if (!patchRequest.HasOperations())
            {
                return null;
            }
            try
            {
                return patchRequest.Operations.SingleOrDefault(o => o.IsRemoveSelectedChannels());
            }
            catch (InvalidOperationException e)
            {
                throw new InvalidPatchRequestException("Impossible d'avoir plusieurs remove de channelIds dans la même requête", e);
            }
        }

        /// <summary>
        /// Same lookup for removing selected categories; HasRemoveSelectedCategoriesOperation
        /// applies the same predicate and message.
        /// </summary>
        public static PatchOperationCombined GetRemoveSelectedCategoriesOperation(this PatchBaseContentCreationSdo patchRequest)
        {
            if (!patchRequest.HasOperations())
            {
                return null;
            }
            try
            {
                return patchRequest.Operations.SingleOrDefault(o => o.IsRemoveSelectedCategories());
            }
            catch (InvalidOperationException e)
            {
                throw new InvalidPatchRequestException("Impossible d'avoir plusieurs remove de categories dans la même requête", e);
            }
        }

        /// <summary>
        /// Returns the one add-medias operation for the given language, or null; a second one for
        /// that language throws.
        /// </summary>
        public static PatchOperationCombined GetAddSelectedMediasByLanguageOperation(this PatchBaseContentCreationSdo patchRequest, string language)
        {
            if (!patchRequest.HasOperations())
            {
                return null;
            }
            try
            {
                return patchRequest.Operations.SingleOrDefault(o => o.IsAddSelectedMediasByLanguage(language));
            }
            catch (InvalidOperationException e)
            {
                throw new InvalidPatchRequestException("Impossible d'avoir plusieurs add de medias dans la même requête", e);
            }
        }

        /// <summary>
        /// Remove counterpart for one language's selected medias;
        /// HasRemoveSelectedMediasByLanguageOperation applies the same predicate and message.
        /// </summary>
        public static PatchOperationCombined GetRemoveSelectedMediasByLanguageOperation(this PatchBaseContentCreationSdo patchRequest, string language)
        {
            if (!patchRequest.HasOperations())
            {
                return null;
            }
            try
            {
                return patchRequest.Operations.SingleOrDefault(o => o.IsRemoveSelectedMediasByLanguage(language));
            }
            catch (InvalidOperationException e)
            {
                throw new InvalidPatchRequestException("Impossible d'avoir plusieurs remove de medias dans la même requête", e);
            }
        }

        /// <summary>
        /// One-or-none check for removing every media of the given language.
        /// </summary>
        public static bool HasRemoveAllMediasByLanguageOperation(this PatchBaseContentCreationSdo patchRequest, string language)
        {
            try
            {
                if (!patchRequest.HasOperations())
                {
                    return false;
                }
                return patchRequest.Operations.SingleOrDefault(o => o.IsRemoveAllMediasByLanguage(language)) != null;
            }
            catch (InvalidOperationException e)
            {
                throw new InvalidPatchRequestException("Impossible d'avoir plusieurs removeAll de medias dans la même requête", e);
            }
        }

        /// <summary>
        /// Bool form of GetRemoveSelectedMediasByLanguageOperation, with the same per-language
        /// duplicate rule.
        /// </summary>
        public static bool HasRemoveSelectedMediasByLanguageOperation(this PatchBaseContentCreationSdo patchRequest, string language)
        {
            try
            {
                if (!patchRequest.HasOperations())
                {
                    return false;
                }
                return patchRequest.Operations.SingleOrDefault(o => o.IsRemoveSelectedMediasByLanguage(language)) != null;
            }
            catch (InvalidOperationException e)
            {
                throw new InvalidPatchRequestException("Impossible d'avoir plusieurs remove de medias dans la même requête", e);
            }
        }

        /// <summary>
        /// Bool form of GetAddSelectedMediasByLanguageOperation, with the same per-language
        /// duplicate rule.
        /// </summary>
        public static bool HasAddSelectedMediasByLanguageOperation(this PatchBaseContentCreationSdo patchRequest, string language)
        {
            try
            {
                if (!patchRequest.HasOperations())
                {
                    return false;
                }
                return patchRequest.Operations.SingleOrDefault(o => o.IsAddSelectedMediasByLanguage(language)) != null;
            }
            catch (InvalidOperationException e)
            {
                throw new InvalidPatchRequestException("Impossible d'avoir plusieurs add de medias dans la même requête", e);
            }
        }

        /// <summary>
        /// One-or-none check for replacing the medias of the given language.
        /// </summary>
        public static bool HasReplaceMediasByLanguageOperation(this PatchBaseContentCreationSdo patchRequest, string language)
        {
            try
            {
                if (!patchRequest.HasOperations())
                {
                    return false;
                }
                return patchRequest.Operations.SingleOrDefault(o => o.IsReplaceMediasByLanguage(language)) != null;
            }
            catch (InvalidOperationException e)
            {
                throw new InvalidPatchRequestException("Impossible d'avoir plusieurs replace de medias dans la même requête", e);
            }
        }

        /// <summary>
        /// Fetches the add-selected-channels operation, or null when the request has none.
        /// </summary>
        public static PatchOperationCombined GetAddSelectedChannelsOperation(this PatchBaseContentCreationSdo patchRequest)
        {
            if (!patchRequest.HasOperations())
            {
                return null;
            }
            try
            {
                return patchRequest.Operations.SingleOrDefault(o => o.IsAddSelectedChannels());
            }
            catch (InvalidOperationException e)
            {
                throw new InvalidPatchRequestException("Impossible d'avoir plusieurs add de channelIds dans la même requête", e);
            }
        }

        /// <summary>
        /// Fetches the add-selected-categories operation, or null when the request has none.
        /// </summary>
        public static PatchOperationCombined GetAddSelectedCategoriesOperation(this PatchBaseContentCreationSdo patchRequest)
        {
            if (!patchRequest.HasOperations())
            {
                return null;
            }
            try
            {
                return patchRequest.Operations.SingleOrDefault(o => o.IsAddSelectedCategories());
            }
            catch (InvalidOperationException e)
            {
                throw new InvalidPatchRequestException("Impossible d'avoir plusieurs add de categories dans la même requête", e);
            }
        }

        /// <summary>
        /// Fetches the add-selected-contents operation, or null when the request has none.
        /// </summary>
        public static PatchOperationCombined GetAddSelectedContentsOperation(this PatchBaseContentCreationSdo patchRequest)
        {
            if (!patchRequest.HasOperations())
            {
                return null;
            }
            try
            {
                return patchRequest.Operations.SingleOrDefault(o => o.IsAddSelectedContents());
            }
            catch (InvalidOperationException e)
            {
                throw new InvalidPatchRequestException("Impossible d'avoir plusieurs add de contents dans la même requête", e);
            }
        }

        /// <summary>
        /// Returns the one operation adding answers in the given language, or null; a second one in
        /// that language throws.
        /// </summary>
        public static PatchOperationCombined GetAddAnswersByLanguageOperation(this PatchBaseContentCreationSdo patchRequest, string language)
        {
            if (!patchRequest.HasOperations())
            {
                return null;
            }
            try
            {
                return patchRequest.Operations.SingleOrDefault(o => o.IsAddAnswersByLanguage(language));
            }
            catch (InvalidOperationException e)
            {
                throw new InvalidPatchRequestException("Impossible d'avoir plusieurs add de réponse dans la même requête pour une même langue", e);
            }
        }

        /// <summary>
        /// Reads the delegator user id from any patch request: null when no add-or-replace
        /// delegator operation exists, an empty request included, otherwise the operation's value
        /// converted by GetValueAsGuid. Duplicates surface as InvalidPatchRequestException from the
        /// lookup.
        /// </summary>
        public static Guid? GetDelegatorUserId(this PatchRequest patchRequest)
        {
            var addOrReplaceOperation = GetAddOrReplaceDelegatorUserIdOperation(patchRequest);
            // Returning null before calling GetValueAsGuid lets callers tell a request that does
            // not touch the delegator from one that sets it.
            if (addOrReplaceOperation == null)
            {
                return null;
            }
            return addOrReplaceOperation.GetValueAsGuid();
        }

        /// <summary>
        /// Accepts any PatchRequest and matches either an add or a replace of the delegator user id
        /// with one predicate, so if an add and a replace in the same request both satisfy it they
        /// count as two and throw.
        /// </summary>
        public static PatchOperationCombined GetAddOrReplaceDelegatorUserIdOperation(this PatchRequest patchRequest)
        {
            if (!patchRequest.HasOperations())
            {
                return null;
            }
            try
            {
                return patchRequest.Operations.SingleOrDefault(o => o.IsAddOrReplaceDelegatorUserId());
            }
            catch (InvalidOperationException e)
            {
                throw new InvalidPatchRequestException("Impossible d'avoir plusieurs replace du delegatorUserId dans la même requête", e);
            }
        }

        /// <summary>
        /// Counts replaces of the delegator user id only, through its own predicate, unlike the
        /// add-or-replace lookup above.
        /// </summary>
        public static bool HasReplaceDelegatorUserIdOperation(this PatchBaseContentCreationSdo patchRequest)
        {
            try
            {
                if (!patchRequest.HasOperations())
                {
                    return false;
                }
                return patchRequest.Operations.SingleOrDefault(o => o.IsReplaceDelegatorUserId()) != null;
            }
            catch (InvalidOperationException e)
            {
                throw new InvalidPatchRequestException("Impossible d'avoir plusieurs replace de delegatorUserId dans la même requête", e);
            }
        }

        /// <summary>
        /// One-or-none check for replacing the categories.
        /// </summary>
        public static bool HasReplaceCategoriesOperation(this PatchBaseContentCreationSdo patchRequest)
        {
            try
            {
                if (!patchRequest.HasOperations())
                {
                    return false;
                }
                return patchRequest.Operations.SingleOrDefault(o => o.IsReplaceCategories()) != null;
            }
            catch (InvalidOperationException e)
            {
                throw new InvalidPatchRequestException("Impossible d'avoir plusieurs replace de categories dans la même requête", e);
            }
        }

        /// <summary>
        /// One-or-none check for removing all categories.
        /// </summary>
        public static bool HasRemoveAllCategoriesOperation(this PatchBaseContentCreationSdo patchRequest)
        {
            try
            {
                if (!patchRequest.HasOperations())
                {
                    return false;
                }
                return patchRequest.Operations.SingleOrDefault(o => o.IsRemoveAllCategories()) != null;
            }
            catch (InvalidOperationException e)
            {
                throw new InvalidPatchRequestException("Impossible d'avoir plusieurs removeAll de categories dans la même requête", e);
            }
        }

        /// <summary>
        /// Bool form of GetAddSelectedCategoriesOperation, with the same predicate and message.
        /// </summary>
        public static bool HasAddSelectedCategoriesOperation(this PatchBaseContentCreationSdo patchRequest)
        {
            try
            {
                if (!patchRequest.HasOperations())
                {
                    return false;
                }
                return patchRequest.Operations.SingleOrDefault(o => o.IsAddSelectedCategories()) != null;
            }
            catch (InvalidOperationException e)
            {
                throw new InvalidPatchRequestException("Impossible d'avoir plusieurs add de categories dans la même requête", e);
            }
        }

        /// <summary>
        /// Bool form of GetRemoveSelectedCategoriesOperation; both throw on a second remove of
        /// selected categories.
        /// </summary>
        public static bool HasRemoveSelectedCategoriesOperation(this PatchBaseContentCreationSdo patchRequest)
        {
            try
            {
                if (!patchRequest.HasOperations())
                {
                    return false;
                }
                return patchRequest.Operations.SingleOrDefault(o => o.IsRemoveSelectedCategories()) != null;
            }
            catch (InvalidOperationException e)
            {
                throw new InvalidPatchRequestException("Impossible d'avoir plusieurs remove de categories dans la même requête", e);
            }
        }
    }
}
