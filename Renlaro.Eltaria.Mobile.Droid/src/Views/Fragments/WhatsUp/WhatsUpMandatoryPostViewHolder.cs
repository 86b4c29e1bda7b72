/*
 * View holder for a mandatory post row in the What's Up list. Bind sets the row button's label and
 * icon from the post's podcast flag and wires its click, which runs the view model's
 * ShowPostDetailCommand with the post.
 */
using System;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Google.Android.Material.Button;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Eltaria.Mobile.Core.ViewModels.WhatsUpPopup;
using Eltaria.Mobile.EmbeddedResources;
using View = Android.Views.View;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.WhatsUp
{
    public class WhatsUpMandatoryPostViewHolder : StaticBindableRecyclerViewHolder
    {
        /// <summary>
        /// This constructor takes a raw JNI handle and its ownership and passes them to the base
        /// class.
        /// </summary>
        public WhatsUpMandatoryPostViewHolder(IntPtr handle, Android.Runtime.JniHandleOwnership ownership)
                : base(handle, ownership)
        { }

        public WhatsUpMandatoryPostViewHolder(View itemView, IMvxAndroidBindingContext context, StaticBindingSet staticBindingSet)
            : base(itemView, context, staticBindingSet)
        {
            
        }

     
        public void Bind()
        {
            MaterialButton btn = ItemView.FindViewById<MaterialButton>(Resource.Id.button);
            if (btn != null)
            {
                // Recycled holders are bound again, so the handler is removed before it is added.
                // This leaves one click subscription per button.
                btn.Click -= OnButtonReadClick;
                btn.Click += OnButtonReadClick;

                // If DataContext is not a WhatsUpMandatoryPostViewModel, or the podcast flag is
                // false, the read label is used. The icon is cleared in that case so a podcast
                // icon from an earlier binding does not remain.
                if (DataContext is WhatsUpMandatoryPostViewModel whatsUpMandatoryPostViewModel && whatsUpMandatoryPostViewModel.PostVm.ShouldDisplayPodcastBtn)
                {
                    btn.Text = PostStrings.TxtPlayPodcastBtnLabel;
                    btn.SetIconResource(Resource.Drawable.ic_record_voice_over);
                }                     
                else
                {
                    btn.Text = PostStrings.TxtReadMandatoryBtn;
                    btn.Icon = null;
                }                        
            }   
        }

        private void OnButtonReadClick(object sender, EventArgs e)
        {
            if (DataContext is WhatsUpMandatoryPostViewModel whatsUpMandatoryPostViewModel)
            {
                // ExecuteAsync is not awaited, so the click handler returns at once.
                whatsUpMandatoryPostViewModel.ShowPostDetailCommand.ExecuteAsync(whatsUpMandatoryPostViewModel.PostVm);
            }
        }
    }
}
