/*
 * Shows a single chat room inside the root content container. After the view is created,
 * InitLayout applies theme fonts and colours to the room name, the two date labels, three file
 * entries and the pinned icon. It then gives the message list an adapter whose per-layout setup
 * formats each message row's text as the row is bound. The drawer is locked, the action bar title
 * is empty, and the highlighted drawer entry is the newsfeed one.
 */
using System.Collections.Generic;
using Android.Graphics;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Chat;
using Eltaria.Mobile.Core.ViewModels.Root;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Chat
{
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.container_content, true,
        Resource.Animation.slide_in_left,
        Resource.Animation.slide_out_left,
        Resource.Animation.slide_in_right,
        Resource.Animation.slide_out_right)]
    [Register("renlaro.eltaria.mobile.droid.views.fragments.chat.ChatRoomDetailFragment")]
    public class ChatRoomDetailFragment : FragmentBase<ChatRoomDetailViewModel>
    {
        protected override int FragmentId => Resource.Layout.fragment_chat_room_detail;

        /// <summary>
        /// The highlighted entry is the newsfeed one, not the chat entry that ChatFragment and
        /// ChatShareImageFragment use.
        /// </summary>
        protected override int SelectedMenuEntryId => nameof(Resource.Id.MenuEntryNewsfeed).GetMenuEntryViewId();

        /// <summary>
        /// True locks the drawer while the room detail is shown, unlike the unlocked chat list.
        /// </summary>
        protected override bool ShouldLockDrawerMenu => true;

        protected override void SetSupportActionBarTitle() =>
            ((RootActivity)Activity).SetSupportActionBarTitle(string.Empty);

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            AppLogger.Instance.TrackView(this);

            // InitLayout reads everything through View, so it is skipped when there is no view.
            if (view == null)
                return;

            InitLayout();
        }

        /// <summary>
        /// Fixed sizes are 17 for the title and 11 for the file names. The date labels use the
        /// shared date-time style. The third file icon takes the foreground colour, while the other
        /// icons take the button colour.
        /// </summary>
        private void InitLayout()
        {
            ThemeHelper.FormatViewTitle(View.FindViewById<TextView>(Resource.Id.txtChatRoomName), 17);
            ThemeHelper.FormatViewTextDateTime(View.FindViewById<TextView>(Resource.Id.txtYesterdayDate));
            ThemeHelper.FormatViewTextDateTime(View.FindViewById<TextView>(Resource.Id.txtTodayDate));
            ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.txtChatRoomFileName1), TypefaceStyle.Normal, 11);
            ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.txtChatRoomFileName2), TypefaceStyle.Normal, 11);
            ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.txtChatRoomFileName3), TypefaceStyle.Normal, 11);

            View.FindViewById<ImageView>(Resource.Id.imgChatRoomPinned).SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor());
            View.FindViewById<ImageView>(Resource.Id.imgChatRoomFile1).SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor());
            View.FindViewById<ImageView>(Resource.Id.imgChatRoomFile2).SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor());
            View.FindViewById<ImageView>(Resource.Id.imgChatRoomFile3).SetColorFilter(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());

            // The binding context and the layout map from GetStaticBindingSet go to the adapter,
            // so message rows get their formatting as they are created.
            View.FindViewById<MvvmCross.DroidX.RecyclerView.MvxRecyclerView>(Resource.Id.recyclerMessagesChatRoom).Adapter = new StaticBindableRecyclerAdapter(BindingContext as MvvmCross.Platforms.Android.Binding.BindingContext.IMvxAndroidBindingContext, GetStaticBindingSet());
        }


        /// <summary>
        /// Maps only row_chat_detail_message; rows with that layout have their message text set to
        /// normal weight at size 15 when bound.
        /// </summary>
        private IDictionary<int, StaticBindingSet> GetStaticBindingSet()
        {
            Dictionary<int, StaticBindingSet> staticBindingSet = new();

            var textSet = new StaticBindingSet();

            textSet
                .Bind<TextView>(Resource.Id.txtChatRoomMessage)
                .Do(textView =>
                {
                    ThemeHelper.FormatViewText(textView, TypefaceStyle.Normal, 15);
                });
            staticBindingSet.Add(Resource.Layout.row_chat_detail_message, textSet);

            return staticBindingSet;
        }
    }
}
