/*
 * Shows a cancelable bottom-sheet dialog of chat room actions for a user detail view model.
 * OnCreateView records the view with AppLogger and inflates the actions layout with bindings.
 * OnViewCreated then applies the theme's background color to the root constraint layout and styles
 * the title and the two creation buttons.
 */
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters;
using MvvmCross.DroidX.Material;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.User;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments
{
    [MvxDialogFragmentPresentation(Cancelable = true)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.ChatRoomActionsFragment")]
    public class UserDetailChatRoomCreationFragment : MvxBottomSheetDialogFragment<UserDetailChatRoomCreationViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            // Runs each time the view is created, so a recreated dialog is tracked again.
            AppLogger.Instance.TrackView(this);
            return this.BindingInflate(Resource.Layout.fragment_chat_room_actions, null);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            // The color is read from ThemeService when the view is created, so a later theme
            // change does not affect a dialog that is already open.
            View.FindViewById<ConstraintLayout>(Resource.Id.chat_room_creation_constraint).SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());

            View.FindViewById<TextView>(Resource.Id.chat_room_creation_text).FormatViewTitle(17f);

            // Both buttons get the same text-view styling, normal at 15, so they look like plain
            // list text.
            View.FindViewById<Button>(Resource.Id.chat_room_creation_new_chat).FormatViewButtonAsTextView(TypefaceStyle.Normal, 15f);
            View.FindViewById<Button>(Resource.Id.chat_room_creation_new_group_chat).FormatViewButtonAsTextView(TypefaceStyle.Normal, 15f);
        }
    }
}
