using Eltaria.Mobile.Core.ViewModels.Base;

namespace Eltaria.Mobile.Core.ViewModels.SubViewModels.Ugc
{
    /// <summary>
    /// One item of a content list, as the list's select and delete command converters take it.
    /// </summary>
    public class UgcContentItemViewModel : BaseViewModel
    {
    }
}
