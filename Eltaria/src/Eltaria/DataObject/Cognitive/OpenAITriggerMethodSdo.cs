/*
 * Ten trigger methods numbered 0 to 9; unlike AITriggerContext it includes the two DirectPrompt
 * members, and VideoSummary sits at 2.
 */
namespace Eltaria.DataObject.Cognitive
{
    public enum OpenAITriggerMethodSdo
    {
        SharingSocialNetwork,
        InternalNews,
        VideoSummary,
        DirectPromptOneContent,
        ContentForSharing,
        DirectPromptTwoContent,
        ModerationGuideLinesMatching,
        ModerationSuggestion,
        AddPonctuationToText,
        GenerateTextAndDescriptionFromTranscript
    }
}
