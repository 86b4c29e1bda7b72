/*
 * Click and long-click handling for chat dialogs by position; the long-click returns a bool.
 */
namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Chat.Models
{
	public interface IChatClickListener
	{
        void OnDialogClicked(int position);
        bool OnDialogLongClicked(int position);
    }
}
