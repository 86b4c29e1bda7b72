/*
 * A user's chosen language, tone id and self-description for generation.
 */
namespace Eltaria.DataObject.Cognitive;

public class EltariaAIUserPreferencesSdo
{
    public string LanguageSelected { get; set; }
    public Guid AIToneId { get; set; }
    public string UserAIDescription { get; set; }
}
