/*
 * Shows a post's detail page and its comments page in a ViewPager placed in the root view's
 * content frame. OnCreate subscribes on the main thread to two messages that switch to the
 * comments page (index 1) or the detail page (index 0), and OnDestroy removes both. OnViewCreated
 * builds the pages and then selects the first page, or the comments page after a delay when the
 * view model asks for comments on start. Each selection, whether from the pager or called
 * directly, notifies the chosen page and deselects all the others.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Concurrency;
using System.Reactive.Linq;
using System.Reactive.Subjects;
using System.Threading;
using Android.OS;
using Android.Util;
using Android.Views;
using Android.Widget;
using AndroidX.ViewPager.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Services;
using Renlaro.Eltaria.Mobile.Droid.Views.Adapters;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Messages;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.ViewModels;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels;
using Eltaria.Mobile.Core.ViewModels.Root;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Post
{
    /// <summary>
    /// Presented inside the root view model's content frame and added to the back stack, so back
    /// returns to the previous screen.
    /// </summary>
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.content_frame, AddToBackStack = true, EnterAnimation = 2130772005, ExitAnimation = 2130771969, PopEnterAnimation = 2130771968, PopExitAnimation = 2130772013)]
    public class PostDetailPagerFragment : FragmentBase<PostDetailPagerViewModel>, ViewPager.IOnPageChangeListener
    {

        private ViewPager _viewPager;

        
        /// <summary>
        /// Tokens filled by the subscriptions in OnCreate and needed in OnDestroy to unsubscribe.
        /// </summary>
        private MvvmCross.Plugin.Messenger.MvxSubscriptionToken _scrollToCommentsToken;
        private MvvmCross.Plugin.Messenger.MvxSubscriptionToken _scrollToDetailToken;

        /// <summary>
        /// One-shot delay for opening on comments; it is disposed by its own first tick or by
        /// OnDestroyView.
        /// </summary>
        private IDisposable _scrollToCommentsTimer;
        protected override int FragmentId => Resource.Layout.fragment_post_detail_pager;
        protected override int SelectedMenuEntryId => "MenuEntryHome".GetMenuEntryViewId();
        /// <summary>
        /// The drawer menu stays locked while this screen is shown.
        /// </summary>
        protected override bool ShouldLockDrawerMenu => true;

        public override void OnCreate(Bundle savedInstanceState)
        {
            base.OnCreate(savedInstanceState);
            
            AppLogger.Instance.TrackView(this);

            // Subscribed on the main thread because the handlers move the ViewPager.
            EltariaMvxMessenger.Instance.SubscribeOnMainThread<PostDetailScrollToCommentsMessage>(ref _scrollToCommentsToken, ScrollToCommentsMessageReceived);
            EltariaMvxMessenger.Instance.SubscribeOnMainThread<PostDetailScrollToDetailMessage>(ref _scrollToDetailToken, ScrollToDetailMessageReceived);
        }

        public override void OnDestroy()
        {
            base.OnDestroy();

            EltariaMvxMessenger.Instance.Unsubscribe<PostDetailScrollToCommentsMessage>(ref _scrollToCommentsToken);
            EltariaMvxMessenger.Instance.Unsubscribe<PostDetailScrollToDetailMessage>(ref _scrollToDetailToken);
        }

        public void OnPageScrollStateChanged(int state) { }
        public void OnPageScrolled(int position, float positionOffset, int positionOffsetPixels) { }
        /// <summary>
        /// Positions outside the adapter's range are ignored. Otherwise, for example with two pages
        /// and position 1, page 1 gets OnSelected and page 0 gets OnDeselected.
        /// </summary>
        public void OnPageSelected(int position)
        {
            var adapter = _viewPager.Adapter as MvxViewPagerFragmentAdapter;
            if (adapter != null && position >= 0 && position < adapter.Count)
            {   
                var fragment = adapter.GetItem(position) as IViewPagerFragment;
                fragment?.OnSelected();

                // Every index except the selected one is deselected, so at most one page believes
                // it is selected.
                foreach (var i in Enumerable.Range(0, adapter.Count).Except(new List<int> { position }))
                {
                    var vpFragment = adapter.GetItem(i) as IViewPagerFragment;
                    vpFragment?.OnDeselected();
                }
            }
        }

        private void ScrollToCommentsMessageReceived(PostDetailScrollToCommentsMessage message)
        {   
            // Index 1 is the comments page only when CanHaveComments kept it in the adapter.
            _viewPager.SetCurrentItem(1, true);
        }

        private void ScrollToDetailMessageReceived(PostDetailScrollToDetailMessage message)
        {   
            _viewPager.SetCurrentItem(0, true);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            return base.OnCreateView(inflater, container, savedInstanceState);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // SetupTabs must run first, since the branches below use _viewPager.
            SetupTabs(view);

            // Scroll to comments regarding the PostDetailViewModel
            if (ViewModel.ShouldShowCommentsOnStart)
            {   
                // The interval's first tick comes after 800 ms. ObserveOn the current
                // synchronization context runs the handler on the thread that set this up, which
                // is the thread that may touch the ViewPager.
                _scrollToCommentsTimer = Observable.Interval(TimeSpan.FromMilliseconds(800))
                    .ObserveOn(new SynchronizationContextScheduler(SynchronizationContext.Current))
                    .Subscribe(t =>
                    {   
                        _viewPager.SetCurrentItem(1, true);
                        // Called directly as well as through the pager's listener, so the comments
                        // page may hear OnSelected more than once.
                        OnPageSelected(1);
                        // Disposing on the first tick turns the interval into a single delayed
                        // action.
                        _scrollToCommentsTimer.Dispose();
                    });
            }
            else
            {
                // The pager does not report its initial page to the listener, so the first page is
                // selected by hand.
                OnPageSelected(0);
            }
        }

        public override void OnDestroyView()
        {
            base.OnDestroyView();

            if (_viewPager != null)
                _viewPager.RemoveOnPageChangeListener(this);

            // Disposing here stops a pending tick from reaching a destroyed view when the screen
            // closes within the delay.
            if (_scrollToCommentsTimer != null)
                _scrollToCommentsTimer.Dispose();
        }

        private void SetupTabs(View view)
        {
            var fragments = CreateTabs();

            _viewPager = view.FindViewById<ViewPager>(Resource.Id.viewpager_post_detail);
            _viewPager.AddOnPageChangeListener(this);
            // Only pages whose ShowBeVisible is true reach the adapter, so the comments page
            // exists only for posts that allow comments.
            var viewPagerFragmentAdapter = new MvxViewPagerFragmentAdapter(Context, ChildFragmentManager, fragments.Where(f => f.ShowBeVisible).ToList());

            _viewPager.Adapter = viewPagerFragmentAdapter;
            // With a limit of 3, both pages stay created while the other one is shown.
            _viewPager.OffscreenPageLimit = 3;
        }

        /// <summary>
        /// Describes the pages in order. Each view model is built only when its LoadViewModel
        /// delegate runs, reading ViewModel.Navigation at that moment.
        /// </summary>
        private List<MvxViewPagerFragmentAdapter.FragmentInfo> CreateTabs()
        {
            return new List<MvxViewPagerFragmentAdapter.FragmentInfo>
            {
                new MvxViewPagerFragmentAdapter.FragmentInfo
                {
                    // The detail page comes first and is always visible, which makes it index 0
                    // for the scroll messages.
                    FragmentType = typeof(GenericPostDetailFragment),
                    LoadViewModel = () => AndroidService.Instance.ViewModelLoader.LoadViewModel(new MvvmCross.ViewModels.MvxViewModelRequest(typeof(GenericPostDetailViewModel)), GenericPostDetailViewModel.PostNavigation.Create(ViewModel.Navigation.Post.ToPostMoblockViewModel(ViewModel.Navigation.ChannelId, typeof(PostDetailPagerViewModel)), ViewModel.Navigation.CategoryId ?? Guid.Empty, ViewModel.Navigation.PublishInfos, ViewModel.Navigation.ChannelId ?? Guid.Empty, ViewModel.Navigation.ShowGalleryOnStart, ViewModel.Navigation.BookmarkInfos, ViewModel.Navigation.FromMyContents, false, ViewModel.Navigation.IsMandatory), null, null),
                    ShowBeVisible = true
                },
                new MvxViewPagerFragmentAdapter.FragmentInfo
                {
                    FragmentType = typeof(PostDetailCommentsFragment),
                    LoadViewModel = () => AndroidService.Instance.ViewModelLoader.LoadViewModel(new MvvmCross.ViewModels.MvxViewModelRequest(typeof(PostDetailCommentsViewModel)), PostDetailCommentsViewModel.PostNavigation.Create(ViewModel.Navigation.Post, ViewModel.Navigation.ChannelId, null), null, null),
                    ShowBeVisible = ViewModel.Navigation.Post.CanHaveComments
                }
            };
        }
    }
}
