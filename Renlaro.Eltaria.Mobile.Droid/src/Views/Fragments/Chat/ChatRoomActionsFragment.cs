/*
 * Shows chat room actions in a cancelable bottom sheet. OnCreateView inflates the layout through
 * MvvmCross binding, so its controls bind to ChatRoomActionsViewModel. OnViewCreated then tints
 * the camera and photos icons with the theme's button colour, formats both labels at size 15 and
 * paints the sheet background. The theming reads from View, so it depends on the inflated view
 * that OnCreateView returns.
 */
using Android.OS;
using Android.Graphics;
using Android.Runtime;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Android.Views;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.ViewModels.Chat;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Android.Widget;
using Eltaria.Mobile.Core.Services.Theme;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.DroidX.Material;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Chat
{
    [MvxDialogFragmentPresentation(Cancelable = true)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.chat.ChatRoomActionsFragment")]
    public class ChatRoomActionsFragment : MvxBottomSheetDialogFragment<ChatRoomActionsViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base result is not used; the view that is returned comes from BindingInflate
            // with no parent.
            base.OnCreateView(inflater, container, savedInstanceState);

            AppLogger.Instance.TrackView(this);

            return this.BindingInflate(Resource.Layout.fragment_chat_room_actions, null);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            // View is the layout returned by OnCreateView, so all four lookups below go through
            // that binding-inflated tree.
            View.FindViewById<ImageView>(Resource.Id.camera_btn)
                .SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor());

            View.FindViewById<ImageView>(Resource.Id.photos_btn)
                .SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor());

            ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.physicalCameraTextView), TypefaceStyle.Normal, 15);
            ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.physicalPhotoGraphyTextView), TypefaceStyle.Normal, 15);

            // The background is set on the root of the sheet, so it fills everything behind the
            // icons and labels.
            view.SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
        }
    }
}
