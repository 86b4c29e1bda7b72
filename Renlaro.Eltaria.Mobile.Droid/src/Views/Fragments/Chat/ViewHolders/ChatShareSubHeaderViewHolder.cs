/*
 * Section heading row. The label is styled as a title of size 17 once at construction, Bind sets
 * its text, and Hide and Show switch its visibility.
 */
using System;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Models;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Chat.ViewHolders
{
    public class ChatShareSubHeaderViewHolder : RecyclerView.ViewHolder, IOnViewHolderRecycled
    {
        public ChatShareSubHeaderViewHolder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public ChatShareSubHeaderViewHolder(View itemView) : base(itemView)
        {
            Label = itemView.FindViewById<TextView>(Resource.Id.Label);
            ThemeHelper.FormatViewTitle(Label, 17f);
        }

        public void Bind(string label)
        {
            Label.Text = label;
        }

        public void Hide()
        {
            // Gone removes the label from layout entirely. Bind does not reset visibility, so a
            // reused holder keeps whatever Hide or Show last set.
            Label.Visibility = ViewStates.Gone;
        }

        public void Show()
        {
            Label.Visibility = ViewStates.Visible;
        }

        public TextView Label { get; set; }

        public void OnRecycled() { }
    }
}
