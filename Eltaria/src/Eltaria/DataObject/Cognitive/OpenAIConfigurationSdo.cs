namespace Eltaria.DataObject.Cognitive;

/// <summary>
/// AI settings of a group.
/// </summary>
public class OpenAIConfigurationSdo
{
    public Guid Id { get; set; }
    public Guid GroupId { get; set; }
    public string AllQuota { get; set; }
    public bool IsVideoGenerationEnabled { get; set; }
    //for end user and report participant
    public bool IsStandardUserGenerationEnabled { get; set; }
    //for power user and admin
    public bool IsPowerUserGenerationEnabled { get; set; }
    public string ShowAdvancedSettingEnabled { get; set; }
    public string AILabsEnabled { get; set; }
}
