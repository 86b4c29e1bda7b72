/*
 * Adds a check for whether a theme type is Questionnaire.
 */
namespace Eltaria.DataObject.Theme
{
	public static class ThemeTyoeSdoExtentions
    {
        public static bool IsQuestionnaire(this ThemeTypeSdo tts)
        {
            return tts == ThemeTypeSdo.Questionnaire;
        }
    }
}
