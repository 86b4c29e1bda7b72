/*
 * Groups colour themes for quizzes, polls and quick polls; each ThemeSdo keeps its header, text,
 * description, background and button colours as strings.
 */
namespace Eltaria.DataObject.Company.CopSettings
{
    public class ThemeSettingsSdo
    {
        public ThemeSdo QuizzColors { get; set; }
        public ThemeSdo PollColors { get; set; }
        public ThemeSdo QuickPollColors { get; set; }
    }

    /// <summary>
    /// Colours are unchecked strings, so any format is stored and passed on unchanged.
    /// </summary>
    public class ThemeSdo
    {
        public string TopHeaderTextColor { get; set; }
        public string TopHeaderColor { get; set; }
        public string TextColor { get; set; }
        public string HeaderColor { get; set; }
        public string DescriptionColor { get; set; }
        public string BackgroundColor { get; set; }
        public string ButtonTextColor { get; set; }
        public string ButtonColor { get; set; }
    }
}
