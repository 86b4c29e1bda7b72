/*
 * A register text as edited in the admin screen: its type, culture, content and default flags. The
 * read-only flags are derived from the type by the CompanyRegisterTextTypeSdoExtensions methods.
 */
namespace Eltaria.DataObject.Register.AdminRegisterTexts
{
    public class AdminRegisterTextSdo
    {
        public AdminRegisterTextSdo()
        {

        }

        public CompanyRegisterTextTypeSdo CompanyRegisterTextType { get; set; }
        public bool IsDefault { get; set; }
        public string Culture { get; set; }
        public string Content { get; set; }
        /// <summary>
        /// These getters are computed on each read, so they follow any change made to
        /// CompanyRegisterTextType.
        /// </summary>
        public bool IsBooleanSetting { get => CompanyRegisterTextType.IsBooleanSetting(); }
        public bool IsEditor { get => CompanyRegisterTextType.IsEditor(); }

        public bool IsCheckBoxItem { get => CompanyRegisterTextType.IsCheckBoxItem(); }
        public bool IsSettingGlobalAccrossCultures { get => CompanyRegisterTextType.IsSettingGlobalAccrossCultures(); }

        public string DefaultText { get; set; }

        public bool IsDefaultTradText { get; set; }
        public string Label { get; set; }
    }
}
