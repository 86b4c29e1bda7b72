/*
 * Eight contexts numbered 0 to 7. Names shared with OpenAITriggerMethodSdo hold other numbers:
 * VideoSummary is 1 here but 2 there.
 */
namespace Eltaria.DataObject.Cognitive
{
    public enum AITriggerContext
    {
        SharingSocialNetwork,
        VideoSummary,
        InternalNews,
        ContentForSharing,
        ModerationGuideLinesMatching,
        ModerationSuggestion,
        AddPonctuationToText,
        GenerateTextAndDescriptionFromTranscript
    }
}
