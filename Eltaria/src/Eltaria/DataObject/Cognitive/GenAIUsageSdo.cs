namespace Eltaria.DataObject.Cognitive;

/// <summary>
/// Counts prompt and completion tokens; TotalTokens sums them on each read.
/// </summary>
public class GenAIUsageSdo
{
    public int PromptTokens { get; set; }
    public int CompletionTokens { get; set; }

    public int TotalTokens => PromptTokens + CompletionTokens;

    /// <summary>
    /// Prompt 120 and completion 30 print as ##PromptTokens=120, CompletionTokens=30,
    /// TotalTokens=150##.
    /// </summary>
    public override string ToString()
    {
        return
            $"##PromptTokens={PromptTokens}, CompletionTokens={CompletionTokens}, TotalTokens={TotalTokens}##";
    }
}
