/*
 * View model that exposes a busy flag which can be read and set.
 */
namespace Renlaro.Eltaria.Mobile.Droid.ViewModels
{
    public interface IBusyViewModel
    {
        bool IsBusy { get; set; }
    }
}
