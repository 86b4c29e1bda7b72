/*
 * Exposes one non-generic ICommand so a view can bind its click to it.
 */
using System.Windows.Input;

namespace Eltaria.Mobile.Core.ViewModels.UserPublishing
{
    public interface IUgcChooserViewModel
    {
        /// <summary>
        /// Click Command
        /// </summary>
        ICommand ClickCommand { get; }
    }
}
