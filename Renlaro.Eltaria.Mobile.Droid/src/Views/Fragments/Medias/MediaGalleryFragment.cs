/*
 * Shows a set of media items as a full-screen, transparent dialog that can rotate freely while it
 * is open. Creating the view switches the host activity to full-sensor orientation and records
 * whether the root's bottom navigation is visible. Destroying the view forces portrait again, and
 * destroying the fragment writes the recorded visibility back. Once the view exists, each video
 * item is configured and the current selection is announced again; dismissing the dialog flips
 * each video item's disposal flag.
 */
using System.Linq;
using Android.Content;
using Android.Content.PM;
using Android.OS;
using Android.Views;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.ViewModels.Medias;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Medias
{
    /// <summary>
    /// Presented as a cancelable dialog that fades in and out.
    /// </summary>
    [MvxDialogFragmentPresentation(
        Cancelable = true,
        EnterAnimation = Resource.Animation.abc_fade_in,
        ExitAnimation = Resource.Animation.abc_fade_out)]
    public class MediaGalleryFragment : MvxDialogFragment<MediaGalleryViewModel>
    {
        /// <summary>
        /// Bottom navigation visibility captured when the view is created and restored in
        /// OnDestroy; it stays false if the host is not a RootActivity.
        /// </summary>
        private bool _shouldShowBottomNav;

        public override void OnDestroyView()
        {
            Activity.RequestedOrientation = ScreenOrientation.Portrait;
            base.OnDestroyView();
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            var view = this.BindingInflate(Resource.Layout.fragment_media_gallery, null);
            // Clears the dialog window's default background so only the inflated layout is drawn.
            Dialog.Window.DecorView.SetBackgroundResource(Android.Resource.Color.Transparent);

            if (Activity != null)
            {
                Activity.RequestedOrientation = ScreenOrientation.FullSensor;
            }

            if (Activity is RootActivity rootActivity)
            {
                _shouldShowBottomNav = rootActivity.ViewModel.IsBottomNavigationVisible;
            }
            
            return view;
        }
        
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            if (view == null)
                return;

            AppLogger.Instance.TrackView(this);

            if (ViewModel != null)
            {
                // Only video items need their playback details set up; other media types are
                // skipped, and a null list yields nothing.
                foreach (var eltariaMediaVideoViewModel in ViewModel.Medias.Safe().OfType<EltariaMediaVideoViewModel>())
                {
                    eltariaMediaVideoViewModel.ConfigureVideoInfos();
                }


                // A value of -1 means nothing is selected; otherwise the change is raised again so
                // bindings created with this view pick up the selection.
                if (ViewModel.SelectedIndex != -1)
                {
                    ViewModel.RaiseSelectedIndexPropertyChanged();
                }
            }
        }

        public override void OnResume()
        {
            base.OnResume();

            var wmlp = Dialog.Window.Attributes;

            wmlp.Width = ViewGroup.LayoutParams.MatchParent;
            wmlp.Height = ViewGroup.LayoutParams.MatchParent;

            Dialog.Window.DecorView.SetPadding(0, 0, 0, 0);

            // The attributes are assigned back so the window applies the full-width, full-height
            // size.
            Dialog.Window.Attributes = wmlp;
        }

        public override void OnDismiss(IDialogInterface dialog)
        {
            base.OnDismiss(dialog);

            foreach (var eltariaMediaVideoViewModel in ViewModel.Medias.Safe()
                .OfType<EltariaMediaVideoViewModel>())
            {
                eltariaMediaVideoViewModel.ShouldDispose = true;
                eltariaMediaVideoViewModel.ShouldDispose = false;
            }
        }

        public override void OnDestroy()
        {
            base.OnDestroy();
            
            if (Activity is RootActivity rootActivity)
            {
                rootActivity.ViewModel.IsBottomNavigationVisible = _shouldShowBottomNav;
            }
        }
    }
}
