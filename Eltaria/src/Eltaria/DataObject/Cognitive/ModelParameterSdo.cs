namespace Eltaria.DataObject.Cognitive;

/// <summary>
/// Class that stock parameters send for ChatGPT/GPT3 request.
/// </summary>
public class ModelParameterSdo
{
    /// <summary>
    ///     ChatGPT hosted model.
    /// </summary>
    public OpenAIModelNameSdo Model { get; set; }

    /// <summary>
    ///     What sampling temperature to use, between 0 and 2.
    /// </summary>
    public double Temperature { get; set; }

    /// <summary>
    ///     MaximumLength word number in sequence produce by ChatGPT.
    /// </summary>
    public int MaximumLength { get; set; }

    /// <summary>
    ///     FrequencyPenalty, number between -2.0 and 2.0, 0.0 by default.
    /// </summary>
    public double FrequencyPenalty { get; set; }

    /// <summary>
    ///     PresencePenalty, number between -2.0 and 2.0, 0.0 by default.
    /// </summary>
    public double PresencePenalty { get; set; }

    /// <summary>
    ///     How many chat completion choice to generate for each input message.
    /// </summary>
    public int GeneratedNumber { get; set; }

    /// <summary>
    ///     Number between 0 and 1, defaults to 1.
    /// </summary>
    public double TopProbabilities { get; set; }

    public OpenAITriggerMethodSdo TriggerMethod { get; set; }

    public AITriggerMethod AITriggerMethod { get; set; }

    public AITriggerContext AITriggerContext { get; set; }

    /// <summary>
    /// True only for GPT4 and GPT4_32k.
    /// </summary>
    public bool IsGPT4Model => Model == OpenAIModelNameSdo.GPT4 ||
                               Model == OpenAIModelNameSdo.GPT4_32k;
}
