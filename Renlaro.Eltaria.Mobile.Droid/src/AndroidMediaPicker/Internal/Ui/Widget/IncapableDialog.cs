/*
 * Shows a dialog with an optional title and message and a single OK button that dismisses it. The
 * text travels in the fragment arguments, so it is still available when the dialog is recreated.
 */
using Android.App;
using Android.Content;
using Android.OS;
using AndroidX.Fragment.App;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.Common.Extensions;

namespace Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Ui.Widget
{
    using Android.Runtime;

    [Register("renlaro.eltaria.mobile.droid.androidmediapicker.internal.ui.widget.IncapableDialog")]
    public class IncapableDialog : AndroidX.Fragment.App.DialogFragment, IDialogInterfaceOnClickListener
    {
        public const string ExtraTitle = "extra_title";
        public const string ExtraMessage = "extra_message";

        /// <summary>
        /// Packs the title and message into arguments rather than fields, so OnCreateDialog can
        /// read them after recreation.
        /// </summary>
        public static IncapableDialog NewInstance(string title, string message)
        {
            var dialog = new IncapableDialog();
            var args = new Bundle();
            args.PutString(ExtraTitle, title);
            args.PutString(ExtraMessage, message);
            dialog.Arguments = args;

            return dialog;
        }

        public override Dialog OnCreateDialog(Bundle savedInstanceState)
        {
            var title = Arguments.GetString(ExtraTitle);
            var message = Arguments.GetString(ExtraMessage);
            var builder = new AlertDialog.Builder(Activity);
            // A blank title or message is simply left off, so with both blank only the button
            // appears.
            if (title.IsNotNullOrWhiteSpace())
            {
                builder.SetTitle(title);
            }

            if (message.IsNotNullOrWhiteSpace())
            {
                builder.SetMessage(message);
            }

            builder.SetPositiveButton(AndroidMediaPickerStrings.TxtOkLabel, this);
            
            return builder.Create();
        }

        /// <summary>
        /// Only the positive button is registered with this listener, and pressing it just closes
        /// the dialog.
        /// </summary>
        public void OnClick(IDialogInterface dialog, int which)
        {
            dialog.Dismiss();
        }
    }
}
