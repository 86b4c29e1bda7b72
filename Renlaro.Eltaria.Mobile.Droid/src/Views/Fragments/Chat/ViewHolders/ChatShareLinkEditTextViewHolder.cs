/*
 * Provides the message-field row of the share-link list: it styles its EditText from the theme and
 * copies each edit into the Message of the bound ChatShareLinkViewModel. Bind only stores the view
 * model, and the text handler reads it on each change, so edits go to whichever view model was
 * bound last.
 */
using Android.Text;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Models;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Chat;
using Eltaria.Mobile.EmbeddedResources;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Chat.ViewHolders
{
    public class ChatShareLinkEditTextViewHolder : RecyclerView.ViewHolder, IOnViewHolderRecycled
    {
        public ChatShareLinkEditTextViewHolder(global::System.IntPtr javaReference, global::Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public ChatShareLinkEditTextViewHolder(View itemView) : base(itemView)
        {
            // Text styling, the hint and the text-change handler are set once, when the holder is
            // created, not on each bind.
            using (var editText = itemView.FindViewById<EditText>(Resource.Id.edit_text))
            {
                editText.SetTextSize(global::Android.Util.ComplexUnitType.Dip, 15f);
                editText.SetTypeface(editText.Typeface, global::Android.Graphics.TypefaceStyle.Normal);
                editText.SetTextColor(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
                editText.SetHintTextColor(ThemeService.Instance.EditPlaceholderColor.ToAndroidColor());
                editText.SetBackgroundColor(ThemeService.Instance.EditBackgroundColor.ToAndroidColor());
                editText.Hint = ChatStrings.TxtChatShareLinkWriteMessageHintLabel;
                editText.AfterTextChanged += Message_AfterTextChanged;
            }
        }

        public void Bind(ChatShareLinkViewModel viewModel)
        {
            ViewModel = viewModel;
        }

        private void Message_AfterTextChanged(object sender, AfterTextChangedEventArgs e)
        {
            // The whole current text replaces Message on each change, so after every edit Message
            // matches the field's content.
            ViewModel.Message = e.Editable.ToString();
        }

        public void OnRecycled()
        {
        }

        public ChatShareLinkViewModel ViewModel { get; set; }
    }
}
