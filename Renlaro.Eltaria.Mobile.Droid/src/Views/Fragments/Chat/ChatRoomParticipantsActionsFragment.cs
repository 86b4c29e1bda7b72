/*
 * Shows the chat room participant actions as a cancelable MvvmCross bottom sheet bound to
 * ChatRoomParticipantActionsViewModel. OnCreateView logs the view and inflates the layout through
 * the binding context. OnViewCreated then tints the three action icons and formats their three
 * labels with the current theme. When the sheet is cancelled, its ViewModel is closed through
 * NavigationService before the base dialog handling runs.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.ChatComponent;
using Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.MvxSectionedRecyclerView;
using Eltaria.Mobile.Core.ViewModels.Chat;
using Eltaria.Mobile.Core.ViewModels.Chat.MessageDetail;
using RectangleF = System.Drawing.RectangleF;
using Eltaria.Mobile.Core.ViewModels.Root;
using Renlaro.Eltaria.Mobile.Droid.Controls.Dialog;
using MvvmCross.DroidX.Material;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Chat
{
    /// <summary>
    /// Cancelable = true lets back or a tap outside cancel the sheet, and that cancel goes through
    /// OnCancel below.
    /// </summary>
    [MvxDialogFragmentPresentation(Cancelable = true)]
    public class ChatRoomParticipantsActionsFragment : MvxBottomSheetDialogFragment<ChatRoomParticipantActionsViewModel>
    {
        #region View

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base call still runs for its setup, but the view it returns is not shown; the
            // layout inflated below replaces it.
            var view = base.OnCreateView(inflater, container, savedInstanceState);

            AppLogger.Instance.TrackView(this);

            // BindingInflate with no parent attaches the layout's bindings to the ViewModel, and
            // the dialog hosts the returned view itself.
            return this.BindingInflate(Resource.Layout.fragment_chat_room_participant_actions, null);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            // Reads the fragment's View property, which holds the view returned by OnCreateView;
            // nothing is styled while it is null.
            if (View == null)
                return;

            var iconHideUser = View.FindViewById<ImageView>(Resource.Id.blockUserIconImageView);
            iconHideUser?.SetColorFilter(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());

            var iconHideRoom = View.FindViewById<ImageView>(Resource.Id.hideRoomIconImageView);
            iconHideRoom?.SetColorFilter(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());

            var iconQuitRoom = View.FindViewById<ImageView>(Resource.Id.quitRoomIconImageView);
            iconQuitRoom?.SetColorFilter(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());

            var txtLblHideUser = View.FindViewById<TextView>(Resource.Id.blockUserLabelTextView);
            txtLblHideUser.FormatViewText();

            var txtLblHideRoom = View.FindViewById<TextView>(Resource.Id.hideRoomLabelTextView);
            txtLblHideRoom.FormatViewText();

            var txtLblQuitRoom = View.FindViewById<TextView>(Resource.Id.quitRoomLabelTextView);
            txtLblQuitRoom.FormatViewText();


            // The background goes on the view passed in, which is the one OnCreateView returned.
            view.SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
        }
        #endregion

        public override void OnCancel(Android.Content.IDialogInterface dialog)
        {
            // Closes the ViewModel through the navigation service, so a cancel by back or an
            // outside tap also closes it; the base call then finishes the dialog's own cancel
            // handling.
            NavigationService.Instance.Close(ViewModel, null);
            base.OnCancel(dialog);
        }
    }
}
