/*
 * Shows the global audio player's details as a full-screen dialog fragment bound to
 * GlobalPlayerDetailViewModel. OnCreateView inflates the layout, caches the labels, seek bar and
 * play button, and fills them once through the three Bind methods. After that, OnPropertyChanged
 * (subscribed in OnViewModelSet) updates the duration labels and reruns all three Bind methods
 * whenever the current item changes. User drags on the seek bar go back to the view model as a
 * progress value. On destroy the fragment unsubscribes, releases the seek bar and restores the
 * root activity's bottom-navigation visibility that it read at creation.
 */
using System;
using Android.App;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;
using Eltaria.Mobile.Core.ViewModels.Audio;
using AndroidX.Core.Content;
using AndroidX.Core.Graphics.Drawable;
using Google.Android.Material.BottomSheet;
using Android.Graphics;
using Android.Graphics.Drawables;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using AndroidX.AppCompat.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Eltaria.Mobile.Core.Services.Theme;
using Google.Android.Material.FloatingActionButton;
using Eltaria.Mobile.Core.Helpers.Images;
using Eltaria.Mobile.Core.CrossPlugins;
using AndroidX.Core.View;
using Eltaria.Mobile.Core.Services.Embedded;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls
{
    /// <summary>
    /// The Register attribute fixes the Java class name for this type, and MvvmCross presents it as
    /// a dialog fragment marked cancelable.
    /// </summary>
    [Android.Runtime.Register("renlaro.eltaria.mobile.droid.views.controls.audio.AudioPlayerDetailsView")]
    [MvxDialogFragmentPresentation(Cancelable = true)]
    class AudioPlayerDetailsView : MvxDialogFragment<GlobalPlayerDetailViewModel>
    {
        TextView _currentDurationLabel;
        TextView _remainingDurationLabel;
        TextView _title;
        TextView _subtitle;
        SeekBar _progressBar;
        ImageButton _playButton;
        /// <summary>
        /// Holds the root activity's bottom-navigation visibility as read in OnCreateView.
        /// OnDestroy writes it back, so any change made to that flag while the dialog is open is
        /// undone on close.
        /// </summary>
        bool _shouldShowBottomNav;

        public AudioPlayerDetailsView()
        {
        }

        /// <summary>
        /// The Android binding layer uses this constructor to build the managed peer of an existing
        /// Java instance.
        /// </summary>
        protected AudioPlayerDetailsView(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // Inflates through MvvmCross so bindings declared in the layout attach to this
            // fragment's view model.
            Android.Views.View view = this.BindingInflate(Resource.Layout.view_audio_player_details, container);
            // A transparent decor background means only the layout's own background is visible
            // behind the content.
            Dialog.Window.DecorView.SetBackgroundResource(Android.Resource.Color.Transparent);
            // The cast assumes the hosting activity is a RootActivity; any other host throws here.
            _shouldShowBottomNav = ((RootActivity)Activity).ViewModel.IsBottomNavigationVisible;
            Dialog.Window.Attributes.WindowAnimations = Resource.Style.CustomDialogAnimation;

            _currentDurationLabel = view.FindViewById<TextView>(Resource.Id.txt_current_duration);
            _remainingDurationLabel = view.FindViewById<TextView>(Resource.Id.txt_remaining_duration);
            _title = view.FindViewById<TextView>(Resource.Id.txt_title);
            _subtitle = view.FindViewById<TextView>(Resource.Id.txt_subtitle);
            // A TextView only runs a marquee ellipsize while selected, so both labels are selected
            // to let long titles scroll.
            _title.Selected = true;
            _subtitle.Selected = true;

            ThemeHelper.FormatViewText(_subtitle, TypefaceStyle.Normal, 15f);
            ThemeHelper.FormatViewTitle(_title, 22f);

            _title.SetTextColor(new Android.Graphics.Color(ContextCompat.GetColor(Context, Resource.Color.white)));
            _subtitle.SetTextColor(new Android.Graphics.Color(ContextCompat.GetColor(Context, Resource.Color.white)));

            _progressBar = view.FindViewById<SeekBar>(Resource.Id.progress_seekbar);
            FrameLayout dismissView = view.FindViewById<FrameLayout>(Resource.Id.frame_dont_show_player);
            dismissView.Click += DismissViewOnClick;

            TextView txt = view.FindViewById<TextView>(Resource.Id.txt_player_name);
            txt.Text = global::Eltaria.Mobile.EmbeddedResources.GlobalPlayer.TxtPlayerTitle;

            _playButton = view.FindViewById<ImageButton>(Resource.Id.btn_play);
            // All three Bind methods dereference the cached views, so they must run after every
            // FindViewById above.
            BindPlayButtonIcon();
            BindTrackInfos();
            BindProgressBar();

            return view;
        }

        void DismissViewOnClick(object sender, EventArgs e)
        {
            this.Dismiss();
        }

        void ProgressBar_ProgressChanged(object sender, SeekBar.ProgressChangedEventArgs e)
        {
            // Progress set from code in BindProgressBar and OnPropertyChanged also raises this
            // event. The FromUser filter keeps those updates from echoing back into the view
            // model.
            if (e.FromUser)
            {
                // Progress is in whole seconds because Max is set from the item's total seconds. A
                // drag to the 1:30 mark sends 90f.
                ViewModel.SetProgressCommand.Execute((float)_progressBar.Progress);
            }
        }

        public override void OnStart()
        {
            base.OnStart();
            Window window = Dialog.Window;

            // The window is widened only once the dialog exists in OnStart. Without this step the
            // dialog keeps its default wrap-content size instead of filling the screen.
            WindowManagerLayoutParams layoutParams = window.Attributes;
            layoutParams.Width = ViewGroup.LayoutParams.MatchParent;
            layoutParams.Height = ViewGroup.LayoutParams.MatchParent;
            window.Attributes = layoutParams;
        }

        public override void OnResume()
        {
            base.OnResume();
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            // The view model can outlive this fragment, so the handler must be removed or it would
            // keep touching the released views below.
            ViewModel.PropertyChanged -= OnPropertyChanged;
            _progressBar.ProgressChanged -= ProgressBar_ProgressChanged;
            // After this the seek bar field is null. That is safe only because both event sources
            // were detached first.
            _progressBar.Dispose();
            _progressBar = null;
            ((RootActivity)Activity).ViewModel.IsBottomNavigationVisible = _shouldShowBottomNav;
        }

        public override void OnViewModelSet()
        {
            base.OnViewModelSet();
            // Subscribing here, rather than in OnCreateView, ties the handler to the moment
            // MvvmCross assigns the view model.
            ViewModel.PropertyChanged += OnPropertyChanged;
        }

        void OnPropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Each notification is matched by property name, so one event can update at most the
            // matching targets.
            if (e.PropertyName == nameof(ViewModel.CurrentDurationLabel))
                _currentDurationLabel.Text = ViewModel.CurrentDurationLabel;
            if (e.PropertyName == nameof(ViewModel.RemainingDurationLabel))
                _remainingDurationLabel.Text = ViewModel.RemainingDurationLabel;
            // The seek bar position is refreshed on the remaining-duration notification, reading
            // CurrentProgress at that moment.
            if (e.PropertyName == nameof(ViewModel.RemainingDurationLabel))
                _progressBar.Progress = (int)ViewModel.CurrentProgress;
            if (e.PropertyName == nameof(ViewModel.CurrentItem))
            {
                // A new current item changes the icon, texts and range together, so all three are
                // rebound.
                BindPlayButtonIcon();
                BindTrackInfos();
                BindProgressBar();
            }
        }

        void BindPlayButtonIcon()
        {
            // A null current item counts as not playing and shows the play icon.
            if (ViewModel.CurrentItem?.IsPlaying ?? false)
            {
                // Wrap and Mutate give a private copy, so tinting it does not recolor other users
                // of the same drawable resource. The managed wrapper is disposed once the
                // ImageButton holds the drawable.
                Drawable drawable = DrawableCompat.Wrap(Context.GetDrawable(Resource.Drawable.ic_pause)).Mutate();
                DrawableCompat.SetTint(drawable, ContextCompat.GetColor(Context, Resource.Color.white));
                _playButton.SetImageDrawable(drawable);
                drawable.Dispose();
                drawable = null;
            }
            else
            {
                Drawable drawable = DrawableCompat.Wrap(Context.GetDrawable(Resource.Drawable.ic_play)).Mutate();
                DrawableCompat.SetTint(drawable, ContextCompat.GetColor(Context, Resource.Color.white));
                _playButton.SetImageDrawable(drawable);
                drawable.Dispose();
                drawable = null;
            }
        }

        void BindTrackInfos()
        {
            // A null current item clears the title and subtitle.
            if (!_title.Text.Equals(ViewModel.CurrentItem?.Name))
            {
                // Assigning only when the text differs avoids resetting the label, for example
                // restarting its marquee, on every item notification.
                _title.Text = ViewModel.CurrentItem?.Name;
            }

            if (!_subtitle.Text.Equals(ViewModel.CurrentItem?.SocialAccountName))
            {
                _subtitle.Text = ViewModel.CurrentItem?.SocialAccountName;
            }
        }

        void BindProgressBar()
        {
            _progressBar.Progress = (int)ViewModel.CurrentProgress;
            // Removing before adding keeps exactly one subscription, however often this method
            // runs.
            _progressBar.ProgressChanged -= ProgressBar_ProgressChanged;
            _progressBar.ProgressChanged += ProgressBar_ProgressChanged;
            if (ViewModel.CurrentItem != null)
            {
                // The range is the duration in whole seconds, truncated. A 3:05.7 item gives a Max
                // of 185.
                _progressBar.Max = (int)ViewModel.CurrentItem.Duration.TotalSeconds;
            }
            else
            {
                // With no current item the range collapses to zero.
                _progressBar.Max = 0;
            }
        }
    }
}
