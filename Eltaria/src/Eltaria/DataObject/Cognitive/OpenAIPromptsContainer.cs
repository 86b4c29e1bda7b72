namespace Eltaria.DataObject.Cognitive;

/// <summary>
/// Way to store prompt to give in ask to the GPT, supporting old and new prompt th same way.
/// </summary>
public class OpenAIPromptsContainer
{
    /// <summary>
    /// Old prompt system, that will be soon not more use.
    /// </summary>
    public string SystemPrompt { get; set; }

    /// <summary>
    /// New way to send prompt, as an user message, GPT4 enhanced.
    /// </summary>
    public string MessagePrompt { get; set; }
}
