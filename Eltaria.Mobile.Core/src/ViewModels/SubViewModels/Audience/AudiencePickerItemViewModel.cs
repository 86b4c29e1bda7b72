using Eltaria.DataObject.FilterRule;

namespace Eltaria.Mobile.Core.ViewModels.SubViewModels.Audience
{
    /// <summary>
    /// An audience the user can pick, shown by its name.
    /// </summary>
    public class AudiencePickerItemViewModel : BaseAudiencePickerItemViewModel
    {
        public AudiencePickerItemViewModel(FilterRuleSdo audience) : base(AudiencePickerItemType.Item)
        {
            Audience = audience;
        }

        public FilterRuleSdo Audience { get; }

        public string Name => Audience?.Name;
    }
}
