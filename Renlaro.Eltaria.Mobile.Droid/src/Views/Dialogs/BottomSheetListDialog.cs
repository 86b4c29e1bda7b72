/*
 * Shows a full-screen list dialog over a transparent backdrop, filled by one of three adapters
 * chosen by the constructor that built it. Each list constructor stores its adapter and hands it
 * ItemClickInList as a callback. InitLayout later attaches the first non-null adapter in a fixed
 * order and scrolls toward the selected position. Every exit shown here, whether the adapter
 * callback or a tap on the backdrop or popup container, goes through Close, which detaches the
 * adapter before dismissing.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Runtime;
using Eltaria.Mobile.Common.Services;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.BottomSheet.Adapters;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.NewUserProfile;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.NewUserProfile.Adapter;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Notifications;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Views.Fragments;
using Eltaria.Mobile.Core.Services.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Dialogs
{
    [Register("renlaro.eltaria.mobile.droid.views.dialogs.BottomSheetListDialog")]
    [Preserve(AllMembers = true)]
    public class BottomSheetListDialog : MvxDialogFragment
    {
        private MvxRecyclerView ListRecyclerView;
        private Android.Widget.RelativeLayout EmptyLayoutBlurred;
        /// <summary>
        /// At most one of these three adapters is set, by whichever constructor ran, and InitLayout
        /// checks them in this order.
        /// </summary>
        private PhoneNumberSupportedRegionsAdapter SupportedRegionsAdapter;
        private DndDurationItemsAdapter DurationOptionsDndAdapter;               
        private BottomSheetListStringAdapter StringItemsAdapter;

        /// <summary>
        /// Leaves all three adapters null, so InitLayout attaches none and the list stays empty.
        /// </summary>
        public BottomSheetListDialog() { }

        public BottomSheetListDialog(List<(string, string, string)> _items, NewUserProfileEditFragment _parentFragment, int _indexOfSelected)
        {
            // The adapter receives the parent fragment and ItemClickInList, which lets it close
            // this dialog.
            SupportedRegionsAdapter = new PhoneNumberSupportedRegionsAdapter(_items, _parentFragment, ItemClickInList);
            SupportedRegionsAdapter.indexOfSelected = _indexOfSelected;
        }

        public BottomSheetListDialog(List<string> _items, NotificationsSettingsDetailFragment _parentFragment, int _indexOfSelected)
        {
            DurationOptionsDndAdapter = new DndDurationItemsAdapter(_items, _parentFragment, _indexOfSelected, ItemClickInList);            
        }

        /// <summary>
        /// A list of texts: a tap on a row reports its position to clickAction, then closes the
        /// dialog.
        /// </summary>
        public BottomSheetListDialog(List<string> _items, Action<int> _clickAction, int _indexOfSelected)
        {
            StringItemsAdapter = new BottomSheetListStringAdapter(_items, _clickAction, _indexOfSelected, ItemClickInList);
        }

        /// <summary>
        /// Used by the Xamarin runtime to wrap an existing Java instance; like the parameterless
        /// constructor, it sets no adapter.
        /// </summary>
        protected BottomSheetListDialog(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer)
        {
        }

        public override Android.Views.View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);

            AppLogger.Instance.TrackView(this);

            // Inflated with MvvmCross bindings and no parent; the window size comes from OnResume
            // instead.
            var view = this.BindingInflate(Resource.Layout.fragment_bottom_sheet_list, null);

            // A transparent window background removes the default dialog frame, so the layout's
            // own backdrop and colors are what shows.
            Dialog.Window.DecorView.SetBackgroundResource(Android.Resource.Color.Transparent);

            return view;
        }

        public override void OnViewCreated(Android.Views.View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            if (view == null)
            {
                return;
            }

            InitLayout();
        }

        void InitLayout()
        {
            ListRecyclerView = View.FindViewById<MvxRecyclerView>(Resource.Id.Recycler);
            // The layout manager and the theme background are set before any adapter is attached.
            ListRecyclerView.SetLayoutManager(new CatchExceptionLinearLayoutManager(Context));
            ListRecyclerView.SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
            
            EmptyLayoutBlurred = View.FindViewById<Android.Widget.RelativeLayout>(Resource.Id.EmptyLayout);
            // Taps on the backdrop and on the popup container both close the dialog.
            EmptyLayoutBlurred.Click += EmptyLayoutBlurred_Click;
            View.FindViewById<Android.Widget.LinearLayout>(Resource.Id.layPopupLayout).Click += EmptyLayoutBlurred_Click;


            // The scroll target is three rows before the selection, so for index 10 the list
            // scrolls to position 7 rather than to the selected row itself.
            if (SupportedRegionsAdapter != null)
            {
                ListRecyclerView.SetAdapter(SupportedRegionsAdapter);
                ListRecyclerView.ScrollToPosition(SupportedRegionsAdapter.indexOfSelected - 3);
            }
            else if (DurationOptionsDndAdapter != null)
            {
                ListRecyclerView.SetAdapter(DurationOptionsDndAdapter);
                ListRecyclerView.ScrollToPosition(DurationOptionsDndAdapter.IndexOfSelectedOption);
            }
            else if (StringItemsAdapter != null)
            {
                ListRecyclerView.SetAdapter(StringItemsAdapter);
                ListRecyclerView.ScrollToPosition(StringItemsAdapter.SelectedIndex);
            }

            // Only the regions adapter is notified here; the other two adapters are not refreshed.
            RefreshRecyclerView();
        }

        void EmptyLayoutBlurred_Click(object sender, EventArgs e)
        {
            Close();
        }

        /// <summary>
        /// Passed to every adapter as its callback, so an adapter can close the dialog.
        /// </summary>
        void ItemClickInList()
        {
            Close();
        }

        void Close()
        {
            // Detaching first frees the list from the adapter, which holds the parent fragment or
            // click action, before the dialog is dismissed.
            ListRecyclerView.SetAdapter(null);
            Dismiss();
        }

        public void RefreshRecyclerView()
        {
            SupportedRegionsAdapter?.NotifyDataSetChanged();
        }

        public override void OnResume()
        {
            base.OnResume();

            // Runs after base.OnResume, when the dialog window exists, and the changed params are
            // assigned back so the window applies them.
            var param = Dialog.Window.Attributes;
            param.Width = Android.Views.ViewGroup.LayoutParams.MatchParent;
            // Both MatchParent, so the sheet and its tap-to-close backdrop cover the whole
            // screen.
            param.Height = Android.Views.ViewGroup.LayoutParams.MatchParent;
            Dialog.Window.Attributes = param;
        }
    }
}
