/*
 * Displays one group row with its picture, its name and a join or leave button, and reports taps
 * to an IChatJoinGroupClickListener. Bind stores the ChatDialogViewModel and subscribes to its
 * property changes, so the button restyles when HasAlreadyJoined changes. OnRecycled has to run
 * before the holder is bound again, because it removes that subscription, drops the view model and
 * clears the image load. One touch listener covers the row, the button and the button layout, and
 * tells them apart by view id.
 */
using System.ComponentModel;
using Android.Content;
using Android.Graphics;
using Android.Views;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Models;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Chat.Models;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Layout;
using MvvmCross.ViewModels;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.SubViewModels.Chat;
using Eltaria.Mobile.EmbeddedResources;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Chat.ViewHolders
{
    public class ChatJoinGroupViewHolder : RecyclerView.ViewHolder, IOnViewHolderRecycled, View.IOnTouchListener
    {
        /// <summary>
        /// Receives join and open taps for the group held in _viewModel.
        /// </summary>
        private IChatJoinGroupClickListener _clickListener;
        
        /// <summary>
        /// Set by Bind and cleared by OnRecycled; touch events report this view model.
        /// </summary>
        private ChatDialogViewModel _viewModel;
    
        public ChatJoinGroupViewHolder(View itemView, IChatJoinGroupClickListener clickListener) : base(itemView)
        {
            _clickListener = clickListener;
            
            // The holder handles touches itself, for the whole row here and, further down, for the
            // button and its layout.
            itemView.SetOnTouchListener(this);
            
            Image = itemView?.FindViewById<ImageView>(Resource.Id.image);
            Name = itemView?.FindViewById<TextView>(Resource.Id.name);
            Button = itemView?.FindViewById<TextView>(Resource.Id.button);
            ButtonLayout = itemView?.FindViewById<RoundedFrameLayout>(Resource.Id.button_layout);
            
            // Name is styled bold at size 16 once per holder rather than on every bind.
            ThemeHelper.FormatViewText(Name, TypefaceStyle.Bold, 16);

            Button.SetOnTouchListener(this);
            ButtonLayout.SetOnTouchListener(this);
        }

        public ImageView Image { get; set; }

        public RoundedFrameLayout ButtonLayout { get; set; }

        public TextView Button { get; set; }

        public TextView Name { get; set; }

        public void Bind(ChatDialogViewModel group)
        {
            _viewModel = group;
            
            // Each Bind adds a handler, so every Bind needs a later OnRecycled to keep a single
            // subscription per view model.
            _viewModel.PropertyChanged += ViewModelPropertyChanged;
            
            BindImage(group);
            BindName(group);
            BindButton(group);
        }

        private void BindButton(ChatDialogViewModel group)
        {
            // A joined group shows the leave label on red; any other group shows the join label on
            // the theme's button color. The text is white in both cases.
            if (group.HasAlreadyJoined)
            {
                Button.Text = ChatStrings.TxtLeaveGroupBtn;
                Button.SetBackgroundColor(new Color(ContextCompat.GetColor(Button.Context, Resource.Color.eltariaRed)));
                Button.SetTextColor(Color.White);
            }
            else
            {
                Button.Text = ChatStrings.TxtJoinGroupBtn;
                Button.SetBackgroundColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());
                Button.SetTextColor(Color.White);
            }
        }

        private void BindImage(ChatDialogViewModel group)
        {
            // With a URL the image loads at high priority and falls back to the default profile
            // picture on error; without one, the default picture is loaded center-cropped.
            if (group.DialogPictureUrl.IsNotNullOrWhiteSpace())
            {
                GlideHelper
                    .WithCurrentFragmentOrDefaultContext(Image.Context)
                    .Load(group.DialogPictureUrl)
                    .Apply(new Bumptech.Glide.Request.RequestOptions()
                        .Error(Resource.Drawable.ic_default_profile_picture)
                        .SetPriority(Bumptech.Glide.Priority.High))
                    .Into(Image);
            }
            else
            {
                GlideHelper
                    .WithCurrentFragmentOrDefaultContext(Image.Context)
                    .Load(Resource.Drawable.ic_default_profile_picture)
                    .Apply(new Bumptech.Glide.Request.RequestOptions().CenterCrop())
                    .Into(Image);
            }
        }

        private void BindName(ChatDialogViewModel group)
        {
            Name.Text = group.Name;
        }

        public bool OnTouch(View v, MotionEvent e)
        {
            // Taps on the button or its layout mean join or leave; a tap on any other registered
            // view, here the row, opens the group.
            if (v.Id == ButtonLayout.Id || v.Id == Button.Id)
            {
                // Only the Up action reports a tap, so each press is reported once, at release.
                if (e.Action == MotionEventActions.Up)
                {
                    _clickListener.OnJoinGroupClicked(_viewModel);
                }
            }
            else
            {
                if (e.Action == MotionEventActions.Up)
                {
                    _clickListener.OnGroupClicked(_viewModel);
                }
            }

            // Returning true consumes every touch event, including Down and Move, so the views'
            // own click handling does not run.
            return true;
        }

        private void ViewModelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ChatDialogViewModel.HasAlreadyJoined))
            {
                BindButton(_viewModel);
            }
        }

        public void OnRecycled()
        {
            _viewModel.PropertyChanged -= ViewModelPropertyChanged;
            _viewModel = null;
            
            // Clearing the Glide request stops a pending load for the old group from landing in
            // the reused ImageView.
            GlideHelper.WithCurrentFragmentOrDefaultContext(Image.Context).Clear(Image);
        }
    }
}
