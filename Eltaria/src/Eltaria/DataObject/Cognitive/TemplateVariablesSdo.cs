/*
 * Builds the %%Name%% placeholder strings for prompt templates, both as fixed constants and as
 * %%Type.Property%% composites for prompt-type properties.
 */
namespace Eltaria.DataObject.Cognitive;

public static class TemplateVariablesSdo
{
    #region Templates Variables
    /// <summary>
    /// nameof ties each value to its field name, so CustomPrompt is %%CustomPrompt%%; renaming a
    /// field changes the placeholder text.
    /// </summary>
    public const string CustomPrompt = "%%" + nameof(CustomPrompt) + "%%";
    public const string TextContext = "%%" + nameof(TextContext) + "%%";
    public const string CompanyContext = "%%" + nameof(CompanyContext) + "%%";
    public const string Tone = "%%" + nameof(Tone) + "%%";
    public const string UserContext = "%%" + nameof(UserContext) + "%%";
    public const string Language = "%%" + nameof(Language) + "%%";
    #endregion
    public static string ToTemplateVariableSdo(string variableName)
        => $"%%{variableName}%%";

    /// <summary>
    /// MergeWithProperty("Tone", "WordCount") yields %%Tone.WordCount%%.
    /// </summary>
    public static string MergeWithProperty(string templateVar, string property)
        => ToTemplateVariableSdo($"{templateVar}.{property}");

    /// <summary>
    /// Uses the enum member name through ToString, so the result follows the member's identifier.
    /// </summary>
    public static string MergeWithProperty(OpenAIPromptTypeSdo promptType, string property)
        => MergeWithProperty(promptType.ToString(), property);

    #region Query params name
    public static class Property
    {
        public const string WordCount = "WordCount";
        public const string LineCount = "LineCount";

        /// <summary>
        /// Produces the same string as MergeWithProperty(promptType, variableProperty).
        /// </summary>
        public static string MergeAsTemplateVariable(OpenAIPromptTypeSdo promptType, string variableProperty)
            => ToTemplateVariableSdo($"{promptType}.{variableProperty}");
    }

    #endregion
}
