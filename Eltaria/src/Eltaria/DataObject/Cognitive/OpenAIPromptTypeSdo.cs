/*
 * Lists prompt types numbered from 0; System is imported for the Obsolete marks.
 */
using System;

namespace Eltaria.DataObject.Cognitive
{
    public enum OpenAIPromptTypeSdo
    {
        Sharing,
        CompanyContext,
        TextChangerLonger,
        TextChangerShorter,
        TextChangerSummarize,
        VideoSummary,
        VideoSummaryConsolidation,
        /// <summary>
        /// The three obsolete members stay in place so Rewrite keeps value 10; removing them would
        /// renumber it and every later member.
        /// </summary>
        [Obsolete]
        RewriteFormal,
        [Obsolete]
        RewriteFunny,
        [Obsolete]
        RewriteNeutral,
        Rewrite,
        PromptTone,
        ContinueWriting,
        Simplify,
        Improve,
        DirectPromptOneContent,
        ContentForSharing,
        DirectPromptTwoContent,
        DescriptionModerationGuidelines,
        TitleModerationGuidelines,
        SuggestionModerationPromptTuning
    }
}
