using Android.Views;

namespace Renlaro.Eltaria.Mobile.Droid.Services
{
    /// <summary>
    /// The action button of a snackbar: its text, and who hears the tap on it.
    /// </summary>
    public class SnackbarAction
    {
        public SnackbarAction(string text, View.IOnClickListener listener)
        {
            Text = text;
            Listener = listener;
        }

        public string Text { get; }

        public View.IOnClickListener Listener { get; }
    }
}
