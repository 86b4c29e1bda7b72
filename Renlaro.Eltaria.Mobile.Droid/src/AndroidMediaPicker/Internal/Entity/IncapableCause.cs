/*
 * Holds a title and a message that explain why an action cannot be done, together with the form in
 * which to show them. HandleCause presents the cause. The constructors that take no form leave
 * Form at its default value, Toast, because Toast is 0. HandleCause ignores a null cause and the
 * None form, shows an IncapableDialog for Dialog, and shows a short toast of the message for
 * Toast.
 */
using Android.Content;
using Android.Widget;
using AndroidX.Fragment.App;
using Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Ui.Widget;

namespace Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Internal.Entity
{
    public class IncapableCause
    {

        public enum FormTypes
        {
            Toast = 0,
            Dialog = 1,
            None = 2
        }

        public IncapableCause(string message)
        {
            Message = message;
        }

        public IncapableCause(string title, string message)
        {
            Title = title;
            Message = message;
        }

        public IncapableCause(FormTypes form, string message)
        {
            Form = form;
            Message = message;
        }

        public IncapableCause(FormTypes form, string title, string message)
        {
            Form = form;
            Title = title;
            Message = message;
        }

        public FormTypes Form { get; set; }

        public string Title { get; set; }

        public string Message { get; set; }


        public static void HandleCause(Context context, IncapableCause cause)
        {
            if (cause == null)
                return;

            switch (cause.Form)
            {
                case FormTypes.None:
                    break;
                case FormTypes.Dialog:
                    IncapableDialog dialog = IncapableDialog.NewInstance(cause.Title, cause.Message);
                    // The context must be a FragmentActivity here, or the cast fails. The dialog
                    // is added to the support fragment manager under its type name as the tag.
                    dialog.Show(((FragmentActivity)context).SupportFragmentManager, typeof(IncapableDialog).Name);
                    break;
                case FormTypes.Toast:
                    Toast.MakeText(context, cause.Message, ToastLength.Short).Show();
                    break;
            }

        }
    }
}
