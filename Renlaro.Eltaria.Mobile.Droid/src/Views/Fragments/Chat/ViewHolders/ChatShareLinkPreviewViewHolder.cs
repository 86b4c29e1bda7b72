/*
 * Holds one link preview row in a recycler list: the LinkPreview control is looked up once when
 * the holder is built, and each Bind hands the view model straight to it.
 */
using System;
using Android.Runtime;
using Android.Views;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Models;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls;
using Eltaria.Mobile.Core.ViewModels.SubViewModels;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Pickers;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Chat.ViewHolders
{
    /// <summary>
    /// Row that shows a link preview; all binding is handed to LinkPreviewView.
    /// </summary>
    public class ChatShareLinkPreviewViewHolder : RecyclerView.ViewHolder, IOnViewHolderRecycled
    {
        /// <summary>
        /// Used when the runtime rewraps an existing Java object; LinkPreview is left unset here.
        /// </summary>
        public ChatShareLinkPreviewViewHolder(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public ChatShareLinkPreviewViewHolder(View itemView) : base(itemView)
        {
            LinkPreview = itemView.FindViewById<LinkPreviewView>(Resource.Id.LinkPreview);
        }

        public void Bind(LinkPreviewViewModel viewModel)
        {
            LinkPreview.Bind(viewModel);
        }

        /// <summary>
        /// Bind subscribes to nothing, so recycling has nothing to undo.
        /// </summary>
        public void OnRecycled() { }

        public LinkPreviewView LinkPreview { get; set; }
    }
}
