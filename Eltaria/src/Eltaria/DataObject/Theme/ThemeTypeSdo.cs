namespace Eltaria.DataObject.Theme;

/// <summary>
/// Questionnaire is the only member and is 0, so an unset value also reads as Questionnaire.
/// </summary>
public enum ThemeTypeSdo
{
    /// <summary>
    /// Theme Type of Questionnaire
    /// </summary>
    Questionnaire = 0
}
