/*
 * Displays one news notification from NotificationDetailNewsViewModel: a header image, a title and
 * an optional description, followed by a list view whose section headers and posts are flattened
 * into SectionItem rows. Initialisation fills these views. It runs from OnCreateView when the
 * notification is already loaded, and again whenever TheNotification changes once the view exists.
 * The public IsLoading field copies the view model's loading flag and is what OnBackPressed
 * returns. Tapping a row passes that row's PostDetail to ShowPostCommand.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Android.OS;
using Android.Views;
using Android.Widget;
using Bumptech.Glide;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Adapters;
using static Renlaro.Eltaria.Mobile.Droid.Views.Controls.PostControl;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.Mobile.Common.Extensions;
using static Eltaria.Mobile.Common.Models.ApiExtended.NotificationExtended;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.ViewModels.Base;
using Eltaria.Mobile.Core.ViewModels.Notifications;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.DataObject.Notifications;
using Eltaria.DataObject.Post;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments
{
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.content_frame, true, Resource.Animation.animation_fragment_slide_in_from_right, Resource.Animation.animation_fragment_slide_out_from_right, Resource.Animation.animation_fragment_slide_in_from_left, Resource.Animation.animation_fragment_slide_out_from_left)]
    public class
        NotificationDetailNewsView : OldFragmentBase<NotificationDetailNewsViewModel>
    {
        /// <summary>
        /// Flattened rows in display order; the adapter and PostListOnItemClick share this list, so
        /// a row's position in the list view is its index here.
        /// </summary>
        private List<SectionItem> _items;
        /// <summary>
        /// Root view kept after creation; the property-change handler checks it, so notification
        /// changes that arrive before the view exists are skipped and picked up by OnCreateView
        /// instead.
        /// </summary>
        private View _view;
        /// <summary>
        /// Updated both by the property-change handler and at the end of each Initialisation.
        /// </summary>
        public bool IsLoading;

        protected override int FragmentId => Resource.Layout.fragment_notification_detail_news_view;
        protected override int SelectedMenuEntryId => "MenuEntryNotifications".GetMenuEntryViewId();
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            _view = base.OnCreateView(inflater, container, savedInstanceState);
            AppLogger.Instance.TrackView(this);
            // Initialisation needs the inflated view and a loaded notification; if the
            // notification arrives later, ViewModelPropertyChangedImpl runs it.
            if (ViewModel != null && _view != null && ViewModel.TheNotification != null)
            {
                Initialisation();
            }

            return _view;
        }

        protected override void SetSupportActionBarTitle()
        {
            // A null or whitespace-only title is passed as an empty string.
            if (ViewModel.TheNotification != null)
            {
                ((RootActivity)Activity)
                    .SetSupportActionBarTitle(ViewModel.TheNotification.Title.IsNotNullOrWhiteSpace()
                        ? ViewModel.TheNotification.Title
                        : "");
            }
        }

        public override bool OnBackPressed()
        {
            return IsLoading;
        }

        public override void OnViewModelSet()
        {
            // Subscribed here and removed in OnDestroy, so the handler lives as long as the
            // fragment does.
            ViewModel.PropertyChanged += ViewModelPropertyChangedImpl;
            base.OnViewModelSet();
        }

       

        public override void OnDestroy()
        {
            ViewModel.PropertyChanged -= ViewModelPropertyChangedImpl;
            base.OnDestroy();
        }

        private void ViewModelPropertyChangedImpl(object sender, PropertyChangedEventArgs propertyChangedEventArgs)
        {
            // Rebuilds the whole view for each new notification, but only once the view exists and
            // the new value is not null.
            if (propertyChangedEventArgs.PropertyName == nameof(NotificationDetailNewsViewModel.TheNotification) && _view != null)
            {
                if (ViewModel?.TheNotification != null)
                {
                    Initialisation();
                }
            }

            if (propertyChangedEventArgs.PropertyName == nameof(NotificationDetailNewsViewModel.IsLoading))
            {
                // Copies the flag only while the view model is present, which keeps OnBackPressed
                // in step with loading.
                if (ViewModel?.IsLoading != null)
                {
                    IsLoading = (bool) ViewModel?.IsLoading;
                }
            }
        }

        /// <summary>
        /// Can run more than once (from create and from each notification change): the item list is
        /// rebuilt each time, and the click handler is attached only once per list view.
        /// </summary>
        private void Initialisation()
        {
            var activity = (RootActivity)Activity;
            if (ViewModel == null) return;
            // Unlike SetSupportActionBarTitle, this passes the title as it is, which may be null.
            if (activity != null && activity.SupportActionBar != null)
            {
                ((RootActivity)Activity).SetSupportActionBarTitle(ViewModel?.TheNotification?.Title);
            }

            var editoImage = _view.FindViewById<ImageView>(Resource.Id.newsEditoImage);
            var editoTitle = _view.FindViewById<TextView>(Resource.Id.newsEditoTitle);
            var editoDescription = _view.FindViewById<TextView>(Resource.Id.newsEditoDescription);
            editoTitle.Text = ViewModel.TheNotification?.Title;
            // The description view is hidden when Content is null, empty or whitespace.
            if (string.IsNullOrWhiteSpace(ViewModel.TheNotification?.Content))
            {
                editoDescription.Visibility = ViewStates.Gone;
            }

            // The image is loaded whenever a path exists, even if the EditoType check below then
            // hides the view.
            if (!string.IsNullOrWhiteSpace(ViewModel.TheNotification?.MainImagePath))
            {
                Glide.With(this).Load(ViewModel.TheNotification.MainImagePath).Into(editoImage);
            }

            // Only EditoType 1 keeps the header image visible; any other value, or a missing
            // notification, hides it.
            if (ViewModel.TheNotification?.EditoType != 1)
            {
                editoImage.Visibility = ViewStates.Gone;
            }

            var listViewDetail = _view.FindViewById<ListView>(Resource.Id.newsPostContainer);
            // Each section adds a header row followed by one row per post: a section holding 2
            // posts followed by an empty one gives four rows, namely header, post, post, header.
            _items = new List<SectionItem>();
            if (ViewModel.TheNotification?.ContentSections != null) 
            {
                foreach (var section in ViewModel.TheNotification?.ContentSections)
                {
                    var sectionItem = new SectionItem
                    {
                        IsSection = true, SectionTitle = section.SectionTitle
                    };
                    _items.Add(sectionItem);
                    if (section.PostList != null)
                    {
                        foreach (var post in section.PostList)
                        {
                            var item = new SectionItem
                            {
                                IsSection = false,
                                Post = PostItemFormater.FormatPost(post, PostItemUsage.NotificationDetail, Context),
                                PostDetail = post
                            };
                            _items.Add(item);
                        }
                    }
                }
            }
            IsLoading = (bool)ViewModel?.IsLoading;

            // Without a context no adapter is built, so the list keeps any adapter from an earlier
            // run.
            if (Context == null) return;

            if (_items == null) return;
            var adapter =
                new NotificationDetailAdaptor(Context, _items, Glide.With(this));
            listViewDetail.Adapter = adapter;
            Droid.Helpers.ListViewHelper.JustifyListViewHeight(listViewDetail, Activity.WindowManager.DefaultDisplay,
                Resources.DisplayMetrics);
            listViewDetail.ItemClick -= PostListOnItemClick;
            listViewDetail.ItemClick += PostListOnItemClick;
        }

        private void PostListOnItemClick(object sender, AdapterView.ItemClickEventArgs itemClickEventArgs)
        {
            // The position indexes _items directly because the adapter was built from the same
            // list; header rows have no PostDetail set.
            var post = _items[itemClickEventArgs.Position].PostDetail;
            ViewModel.ShowPostCommand.Execute(post);
        }
    }
    /// <summary>
    /// One row of the detail list: a header that uses SectionTitle when IsSection is true,
    /// otherwise a post that uses Post and PostDetail.
    /// </summary>
    public class SectionItem
    {
        public bool IsSection { get; set; }
        public string SectionTitle { get; set; }
        public PostItem Post { get; set; }

        public EltariaPostSdo PostDetail { get; set; }
    }

}
