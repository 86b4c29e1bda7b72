/*
 * Translates an OpenAITriggerMethodSdo value into a tuple whose Item1 is the AITriggerContext and
 * whose Item2 is the AITriggerMethod.
 */
namespace Eltaria.DataObject.Cognitive;

public static class OpenAITriggerMethodSdoExtension
{
    /// <summary>
    /// Ten values are mapped; eight of them pair the same-named context with the Classic method.
    /// </summary>
    public static Tuple<AITriggerContext, AITriggerMethod>
        ToNewEnum(this OpenAITriggerMethodSdo openAITriggerMethod)
    {
        // Each case builds a new tuple on every call; nothing is cached.
        switch (openAITriggerMethod)
        {
            case OpenAITriggerMethodSdo.SharingSocialNetwork:
                return new Tuple<AITriggerContext, AITriggerMethod>(AITriggerContext.SharingSocialNetwork,
                    AITriggerMethod.Classic);
            case OpenAITriggerMethodSdo.VideoSummary:
                return new Tuple<AITriggerContext, AITriggerMethod>(AITriggerContext.VideoSummary,
                    AITriggerMethod.Classic);
            case OpenAITriggerMethodSdo.InternalNews:
                return new Tuple<AITriggerContext, AITriggerMethod>(AITriggerContext.InternalNews,
                    AITriggerMethod.Classic);
            // DirectPromptOneContent shares the InternalNews context but switches the method to
            // DirectPrompt, so only Item2 tells it apart from InternalNews.
            case OpenAITriggerMethodSdo.DirectPromptOneContent:
                return new Tuple<AITriggerContext, AITriggerMethod>(AITriggerContext.InternalNews,
                    AITriggerMethod.DirectPrompt);
            case OpenAITriggerMethodSdo.ContentForSharing:
                return new Tuple<AITriggerContext, AITriggerMethod>(AITriggerContext.ContentForSharing,
                    AITriggerMethod.Classic);
            // Likewise, DirectPromptTwoContent reuses the ContentForSharing context with
            // DirectPrompt.
            case OpenAITriggerMethodSdo.DirectPromptTwoContent:
                return new Tuple<AITriggerContext, AITriggerMethod>(AITriggerContext.ContentForSharing,
                    AITriggerMethod.DirectPrompt);
            case OpenAITriggerMethodSdo.ModerationGuideLinesMatching:
                return new Tuple<AITriggerContext, AITriggerMethod>(AITriggerContext.ModerationGuideLinesMatching,
                    AITriggerMethod.Classic);
            case OpenAITriggerMethodSdo.ModerationSuggestion:
                return new Tuple<AITriggerContext, AITriggerMethod>(AITriggerContext.ModerationSuggestion,
                    AITriggerMethod.Classic);
            case OpenAITriggerMethodSdo.AddPonctuationToText:
                return new Tuple<AITriggerContext, AITriggerMethod>(AITriggerContext.AddPonctuationToText,
                    AITriggerMethod.Classic);
            case OpenAITriggerMethodSdo.GenerateTextAndDescriptionFromTranscript:
                return new Tuple<AITriggerContext, AITriggerMethod>(
                    AITriggerContext.GenerateTextAndDescriptionFromTranscript, AITriggerMethod.Classic);
            // Any other value returns null rather than throwing, so callers must null-check before
            // reading Item1 or Item2. A new trigger value needs its own case here.
            default:
                return null;
        }
    }
}
