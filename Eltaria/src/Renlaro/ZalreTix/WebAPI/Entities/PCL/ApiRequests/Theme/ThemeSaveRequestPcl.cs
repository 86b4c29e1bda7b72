/*
 * Wraps the theme template data object that a save request carries.
 */
namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Theme
{
    using Eltaria.DataObject.Theme;

    public class ThemeSaveRequestPcl
    {
        public ThemeTemplateSdo ThemeEntity { get; set; }
    }
}
