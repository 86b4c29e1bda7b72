/*
 * Builds a patch request that edits a poll user-content creation, one chainable call per change.
 * Each public method first calls InitializeRequest, checks the shared Request for an operation of
 * the same kind, and appends a new PatchOperationCombined only if none exists, so a repeated call
 * keeps the earlier value and ignores the new one. Some calls throw InvalidOperationException
 * instead of adding an operation that conflicts with one already queued, so call order decides
 * which of two clashing changes succeeds. Answer additions for one language collect into a single
 * Add operation.
 */
using Eltaria.DataObject.Content.PatchRequestBuilders.Extensions;
using Eltaria.DataObject.Content.UserContent;
using Eltaria.DataObject.Extensions;
using System;
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.Common.PatchRequest;
using Eltaria.DataObject.Common.PatchRequest.Extensions;

namespace Eltaria.DataObject.Content.PatchRequestBuilders
{
    /// <summary>
    /// Content-level operations come from the generic base, typed with
    /// LocalizedUserPollCreationSdo. The constructor passes the Poll discriminator.
    /// </summary>
    public class PatchUserPollContentCreationBuilderSdo : PatchBaseUserContentCreationBuilderSdo<LocalizedUserPollCreationSdo>
    {
        public PatchUserPollContentCreationBuilderSdo(): base(UserContentCreationDiscriminatorSdo.Poll)
        {
        }

        /// <summary>
        /// Gives the base class the poll-specific way to read an operation's value as a list of
        /// localized poll creation contents.
        /// </summary>
        protected override List<LocalizedUserPollCreationSdo> GetValueAsListOfContents(PatchOperationCombined operation)
        {
            return operation.GetValueAsLocalizedUserPollCreationSdos();
        }

        #region ReplaceChoiceTypeEtc...

        public PatchUserPollContentCreationBuilderSdo ReplaceChoiceType(PollAnswerChoiceTypeSdo choiceType)
        {
            InitializeRequest();
            // If a choiceType replace is already queued, nothing is added and the first value
            // stays. The same rule applies in the next two methods.
            if (!Request.HasReplaceChoiceTypeOperation())
            {
                Request.Operations.Add(new PatchOperationCombined(OperationName.Replace, "choiceType") {Values = choiceType});
            }
            return this;
        }

        public PatchUserPollContentCreationBuilderSdo ReplaceAuthorizedAnswersNumber(int authorizedAnswers)
        {
            InitializeRequest();
            if (!Request.HasReplaceAuthorizedAnswersNumberOperation())
            {
                Request.Operations.Add(new PatchOperationCombined(OperationName.Replace, "authorizedAnswersNumber") { Values = authorizedAnswers });
            }
            return this;
        }

        public PatchUserPollContentCreationBuilderSdo ReplaceAuthorizedAnswersNumberSecondary(int authorizedAnswers)
        {
            InitializeRequest();
            if (!Request.HasReplaceAuthorizedAnswersNumberSecondaryOperation())
            {
                Request.Operations.Add(new PatchOperationCombined(OperationName.Replace, "authorizedAnswersNumberSecondary") { Values = authorizedAnswers });
            }
            return this;
        }

        public PatchUserPollContentCreationBuilderSdo UpdateQuestionByLanguage(string language, string question)
        {
            InitializeRequest();
            // Checks are per language, so updating the question for "fr" and for "en" adds two
            // operations. A second "fr" update is ignored.
            if (!Request.HasUpdateContentByLanguageOperation(language, "question"))
            { 
                if (Request.HasRemoveContentByLanguageOperation(language))
                {
                    // The conflict checks run only when a new operation would be added. An update
                    // already queued is never re-checked against removes added later.
                    throw new InvalidOperationException("On ne peut pas avoir une operation de update et de remove sur contents pour la même langue");
                }
                if (Request.HasRemoveAllContentsOperation())
                {
                    throw new InvalidOperationException("On ne peut pas avoir une operation de removeAll sur contents");
                }
                // For language "fr" the path becomes contents[language eq fr].question.
                Request.Operations.Add(new PatchOperationCombined(OperationName.Replace, $"contents[language eq {language}].question") { Values = question });
            }
            return this;
        }

        public PatchUserPollContentCreationBuilderSdo UpdateAnswerByLanguage(string language, string answer, int position)
        {
            InitializeRequest();
            // Duplicates are detected per (language, position) pair, so several answers of one
            // language can each be updated once.
            if (!Request.HasUpdateAnswerByLanguageOperation(language, position))
            {
                if (Request.HasRemoveContentByLanguageOperation(language))
                {
                    throw new InvalidOperationException("On ne peut pas avoir une operation de update et de remove sur contents pour la même langue");
                }
                if (Request.HasRemoveAllContentsOperation())
                {
                    throw new InvalidOperationException("On ne peut pas avoir une operation de removeAll sur contents");
                }
                // For language "en" and position 2 the path becomes contents[language eq
                // en].answers[position eq 2].
                Request.Operations.Add(new PatchOperationCombined(OperationName.Replace, $"contents[language eq {language}].answers[position eq {position}]") { Values = answer });
            }
            return this;
        }
        #endregion

        #region UpdateAnswersByLanguage


        public PatchUserPollContentCreationBuilderSdo ReplaceAnswersByLanguage(string language, string[] answers)
        {
            InitializeRequest();
            // This replaces the whole answers array of one language in a single operation. Unlike
            // the update methods, it checks only for an earlier replace on the same language.
            if (!Request.HasReplaceAnswersByLanguageOperation(language))
            {
                Request.Operations.Add(new PatchOperationCombined(OperationName.Replace, $"contents[language eq {language}].answers") { Values = answers });
            }
            return this;
        }
        #endregion

        #region RemoveAnswersByLanguage

        public PatchUserPollContentCreationBuilderSdo RemoveAnswerByPosition(int position)
        {
            // Position 0 is accepted. Only negative values are rejected, before any request state
            // is touched.
            if (position < 0) throw new InvalidOperationException($"L'index de la réponse doit être >= 0");
            InitializeRequest();
            if (!Request.HasRemoveAnswerByPositionOperation(position))
            {
                // The replace check is made with a null language and the answers attribute.
                if (Request.Operations.Any(o => o.IsReplaceContentAttributeByLanguage(null, "answers")))
                {
                    throw new InvalidOperationException("On ne peut pas avoir une operation de replace et de remove sur les réponses");
                }
                // The path has no language filter, so the removal is addressed by position alone,
                // as contents.answers[position eq N].
                Request.Operations.Add(new PatchOperationCombined(OperationName.Remove, $"contents.answers[position eq {position}]"));
            }
            return this;
        }

        #endregion

        #region AddAnswersByLanguage
        public PatchUserPollContentCreationBuilderSdo AddAnswerByLanguage(string language, string answer)
        {
            if (string.IsNullOrWhiteSpace(answer)) throw new InvalidOperationException("Impossible d'ajouter une réponse vide");
            InitializeRequest();
            // An existing Add operation for this language is reused, so answers accumulate in one
            // operation.
            var operation = Request.GetAddAnswersByLanguageOperation(language);
            if (operation == null)
            {
                // These conflict checks run only when the first answer for a language is added.
                // Later additions go straight to the existing operation.
                if (Request.HasReplaceContentsOperation())
                {
                    throw new InvalidOperationException("On ne peut pas avoir une operation de replace et de add sur contents");
                }
                if (Request.HasRemoveAllContentsOperation())
                {
                    throw new InvalidOperationException("On ne peut pas avoir une operation de removeAll sur contents");
                }
                if (Request.HasReplaceAnswersByLanguageOperation(language))
                {
                    throw new InvalidOperationException("On ne peut pas avoir une operation de removeAll sur contents");
                }

                operation = new PatchOperationCombined(OperationName.Add, $"contents[language eq {language}].answers"); ;
                Request.Operations.Add(operation);
            }
            // The existing value is read back as a string list, the new answer is appended, and
            // the list is written back. Adding "Yes" then "No" for "en" leaves Values as ["Yes",
            // "No"].
            var currentValues = new List<string>();
            if(operation.Value != null)
            {
                currentValues = operation.GetValueAsStringsList();
            }
            currentValues.Add(answer);
            operation.Values = currentValues;
            return this;
        }

        public PatchUserPollContentCreationBuilderSdo AddAnswersByLanguage(string language, string[] answers)
        {
            // An empty array throws before anything is queued. A blank entry further in throws
            // from AddAnswerByLanguage after the earlier entries have already been added.
            if(answers.Length == 0) throw new InvalidOperationException("Impossible d'ajouter un tableau vide de réponses");
            foreach (var answer in answers.Safe())
            {
                AddAnswerByLanguage(language, answer);
            }
            return this;
        }
        #endregion
    }
}
