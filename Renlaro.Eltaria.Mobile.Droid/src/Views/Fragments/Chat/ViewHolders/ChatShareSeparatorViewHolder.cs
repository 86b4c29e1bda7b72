/*
 * A divider row whose line is painted once, at construction, with the theme service's list
 * separator colour. It binds no data, and existing holders keep that colour if the theme value
 * changes later.
 */
using System;
using Android.Runtime;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Models;
using Eltaria.Mobile.Core.Services.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Chat.ViewHolders
{
    public class ChatShareSeparatorViewHolder : RecyclerView.ViewHolder, IOnViewHolderRecycled
    {
        public ChatShareSeparatorViewHolder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public ChatShareSeparatorViewHolder(View itemView) : base(itemView)
        {
            var separator = itemView.FindViewById<View>(Resource.Id.Separator);
            separator.SetBackgroundColor(ThemeService.Instance.ListSeparatorColor.ToAndroidColor());
        }

        public void OnRecycled() { }
    }
}
