/*
 * Holds a mobile theme: custom colours, a splash image URL and id, and a flag marking the theme as
 * custom.
 */
namespace Eltaria.DataObject.Company.CopSettings
{
    public class MobileThemeSettingsSdo
    {
        public Mobile.MobileCustomColors Colors { get; set; }
        public string SplashUrl { get; set; }
        public string SplashId { get; set; }
        public bool IsCustom { get; set; }
    }
}
