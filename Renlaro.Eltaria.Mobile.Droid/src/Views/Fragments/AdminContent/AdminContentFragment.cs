/*
 * Lists posts awaiting moderation in a sectioned RecyclerView, where a post can be swiped to
 * reveal a refuse or publish button. InitLayout, run from OnViewCreated, attaches the swipe
 * helper, themes the static views and sets an adapter whose per-layout styling comes from
 * GetStaticBindingSet. OnResume and OnStop work as a pair. The first hooks the back-to-top button
 * and a scroll listener that asks the view model for the next page, and the second unhooks them.
 * Swipe button callbacks receive an adapter position and run a command on the post view model at
 * that position.
 */
using System;
using System.Collections.Generic;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters;
using Renlaro.Eltaria.Mobile.Droid.Listeners;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.MvxSectionedRecyclerView.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Admin.AdminContent;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.EmbeddedResources;
using StaticBindableAdapter = Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.AdminContent
{
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.rootContentGroup, AddToBackStack = true,
        EnterAnimation = Resource.Animation.abc_popup_enter,
        ExitAnimation = Resource.Animation.abc_popup_exit,
        PopEnterAnimation = Resource.Animation.abc_fade_out,
        PopExitAnimation = Resource.Animation.abc_fade_in, PopBackStackImmediateFlag = MvxPopBackStack.Inclusive)]
    public class AdminContentFragment : OldFragmentBase<AdminContentViewModel>
    {
        /// <summary>
        /// Kept across lifecycle calls so that the previous listener can be removed before a new
        /// one is added, and removed again in OnStop.
        /// </summary>
        private LoadMoreMembersOnScrollListener _scrollListener;
        protected override int FragmentId => Resource.Layout.fragment_admin_content;
        protected override int SelectedMenuEntryId => Resource.Id.menuEntryContentModeration;
        protected override bool ShouldLockDrawerMenu => true;
        protected override int SwipeRefreshId => Resource.Id.swipeRefreshLayout;

        public void ConfigureOptionsMenu()
        {
            // Builds an action bar description with every entry hidden and hands it to the root
            // activity.
            var eltariaActionBar = new EltariaActionBarBuilder().HideAll().Build();
            ((RootActivity)Activity).FormatEltariaMenu(eltariaActionBar);
        }

        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            var originalView = base.OnCreateView(inflater, container, savedInstanceState);
            AppLogger.Instance.TrackView(this);
            return originalView;
        }
        
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            if (view == null)
                return;

            InitLayout();
        }

        protected override void SetSupportActionBarTitle()
        {
            ((RootActivity)Activity).SetSupportActionBarTitle(MenuStrings.MenuEntryContentModeration.ToFirstLetterUpperCase());
        }

        protected override void SetSupportActionLeftButton()
        {
            ((RootActivity)Activity).SetBackArrow();
        }

        public override void OnResume()
        {
            // Looked up as MvxRecyclerView but used through the base RecyclerView API to manage
            // scroll listeners.
            var recyclerView = (RecyclerView) View.FindViewById<MvxRecyclerView>(Resource.Id.recyclerView);

            var backToTopButton = View.FindViewById<FrameLayout>(Resource.Id.frameSouldLoadMoreButton);
            // Removing before adding leaves a single click handler from this method, even when
            // OnResume runs several times without OnStop in between.
            backToTopButton.Click -= BackToTopButtonClicked;
            backToTopButton.Click += BackToTopButtonClicked;
            
            // The old listener is removed first so that resuming twice doesn't leave two listeners
            // that each load a page.
            if (_scrollListener != null)
                recyclerView?.RemoveOnScrollListener(_scrollListener);
            
            // The listener gets the back-to-top button as well as the load callback; each time it
            // fires the callback, LoadNextPageCommand runs on the view model.
            _scrollListener = new LoadMoreMembersOnScrollListener(() => ViewModel.LoadNextPageCommand.Execute(), backToTopButton);
            
            recyclerView?.AddOnScrollListener(_scrollListener);
            
            base.OnResume();
        }

        public override void OnStop()
        {
            var recyclerView = (RecyclerView) View.FindViewById<MvxRecyclerView>(Resource.Id.recyclerView);
            
            var backToTopButton = View.FindViewById<FrameLayout>(Resource.Id.frameSouldLoadMoreButton);
            backToTopButton.Click -= BackToTopButtonClicked;
            
            // Together with the click unsubscribe above, this stops page loads and button clicks
            // while the fragment is stopped.
            recyclerView?.RemoveOnScrollListener(_scrollListener);
            
            base.OnStop();
        }

        private void BackToTopButtonClicked(object sender, EventArgs e)
        {
            var recyclerView = (RecyclerView) View.FindViewById<MvxRecyclerView>(Resource.Id.recyclerView);
            // Jumps straight to the first adapter position, without animated scrolling.
            recyclerView.GetLayoutManager().ScrollToPosition(0);
        }

        /// <summary>
        /// Called by the refuse swipe button with the adapter position of the swiped row.
        /// </summary>
        private void RefuseButtonClicked(int position)
        {
            var recyclerViewAdapter = ((RecyclerView) View.FindViewById<MvxRecyclerView>(Resource.Id.recyclerView))
                .GetAdapter() as Views.Controls.MvxSectionedRecyclerView.SectionedRecyclerAdapter.MvxSectionedRecyclerAdapter;
            
            if (recyclerViewAdapter == null)
                return;

            // Any item at that position that is not an AdminContentPostViewModel is ignored, so no
            // command runs for it.
            var postViewModel = 
                recyclerViewAdapter.GetItem(position) as AdminContentPostViewModel;

            if (postViewModel == null)
                return;
            
            postViewModel.ShowRefuseCommand.Execute();
        }

        /// <summary>
        /// Mirrors RefuseButtonClicked and differs only in the command executed on the post.
        /// </summary>
        private void PublishButtonClicked(int position)
        {
            var recyclerViewAdapter = ((RecyclerView) View.FindViewById<MvxRecyclerView>(Resource.Id.recyclerView))
                .GetAdapter() as Views.Controls.MvxSectionedRecyclerView.SectionedRecyclerAdapter.MvxSectionedRecyclerAdapter;
            
            if (recyclerViewAdapter == null)
                return;

            var postViewModel = 
                recyclerViewAdapter.GetItem(position) as AdminContentPostViewModel;

            if (postViewModel == null)
                return;
            
            postViewModel.ShowConfirmValidationCommand.Execute();
        }

        private void InitLayout()
        {
            var recyclerView = View.FindViewById<RecyclerView>(Resource.Id.recyclerView);
            // The helper receives the RecyclerView and a map from integer keys to the buttons
            // drawn behind a swiped row. Each button carries a label from the Admin strings, a
            // white icon and one of the two position callbacks above.
            var itemTouchHelper = new ItemTouchHelper(new Views.Controls.MvxSectionedRecyclerView.Helpers.MvxSectionedRecyclerViewItemTouchHelper<AdminContentPostViewModel>(Context, recyclerView,
                new Dictionary<int, List<UnderlyingButton<AdminContentPostViewModel>>>()
                {
                    {
                        8, new List<UnderlyingButton<AdminContentPostViewModel>>()
                        {
                            new UnderlyingButton<AdminContentPostViewModel>(Admin.TxtAdminContentRefuseButton, Resource.Drawable.cross_white, RefuseButtonClicked)
                        }
                    },
                    {
                        4, new List<UnderlyingButton<AdminContentPostViewModel>>()
                        {
                            new UnderlyingButton<AdminContentPostViewModel>(Admin.TxtAdminContentPublishButton, Resource.Drawable.check_white, PublishButtonClicked)
                        }
                    },
                }));

            // Until the helper is attached, rows cannot be swiped and the underlying buttons never
            // appear.
            itemTouchHelper.AttachToRecyclerView(recyclerView);
            
            // SrcIn tints the opaque pixels of the go-up icon with the theme color and keeps its
            // shape.
            View.FindViewById<ImageView>(Resource.Id.imageViewGoUp).SetColorFilter(ThemeService.Instance.GoUpIconColor.ToAndroidColor(), PorterDuff.Mode.SrcIn);
            ThemeHelper.FormatViewText(View.FindViewById<TextView>(Resource.Id.textViewGoUp), TypefaceStyle.Italic, 15f); 

            View.FindViewById<ProgressBar>(Resource.Id.progress).SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());
            
            // The adapter gets the fragment's binding context, so item layouts bind to their view
            // models, plus the styling sets keyed by item layout id.
            View.FindViewById<Views.Controls.MvxSectionedRecyclerView.MvxSectionedRecyclerView>(Resource.Id.recyclerView).Adapter = new Views.Controls.MvxSectionedRecyclerView.SectionedRecyclerAdapter.MvxSectionedRecyclerAdapter(BindingContext as IMvxAndroidBindingContext, GetStaticBindingSet());
        }

        /// <summary>
        /// Maps each item layout resource id to styling steps for views inside that layout. Three
        /// layouts get a set: the section header, the post layout with validate and declare
        /// controls, and the post layout without actions. Dictionary.Add throws on a repeated key,
        /// so each layout can be registered only once.
        /// </summary>
        private IDictionary<int, StaticBindableAdapter.StaticBindingSet> GetStaticBindingSet()
        {
            var staticBindingSetDictionary = new Dictionary<int, StaticBindableAdapter.StaticBindingSet>();
            
            AddHeaderStaticBindingSet(staticBindingSetDictionary);
            AddUscStaticBindingSet(staticBindingSetDictionary);
            AddIdeaStaticBindingSet(staticBindingSetDictionary);

            return staticBindingSetDictionary;
        }
        /// <summary>
        /// Styles the post layout that shows the validate controls, tinting the validate image like
        /// the go-up icon and making the validate text bold.
        /// </summary>
        private void AddUscStaticBindingSet(Dictionary<int, StaticBindableAdapter.StaticBindingSet> staticBindingSetDictionary)
        {
            var staticBindingSet = new StaticBindableAdapter.StaticBindingSet();

            staticBindingSet
                .Bind<ConstraintLayout>(Resource.Id.contentLayout)
                .Do(v => v.SetBackgroundColor(ThemeService.Instance.PostBackgroundColor.ToAndroidColor()));
            
            staticBindingSet
                .Bind<ImageView>(Resource.Id.imageViewValidate)
                .Do(img => img.SetColorFilter(ThemeService.Instance.GoUpIconColor.ToAndroidColor(), PorterDuff.Mode.SrcIn));
            
            staticBindingSet
                .Bind<TextView>(Resource.Id.textViewValidate)
                .Do(textView => ThemeHelper.FormatViewText(textView, TypefaceStyle.Bold, 15f));
            
            staticBindingSet
                .Bind<TextView>(Resource.Id.textViewDeclare)
                .Do(textView => ThemeHelper.FormatViewText(textView, TypefaceStyle.Normal, 15f));

            staticBindingSet
                .Bind<View>(Resource.Id.bottomLine)
                .Do(textView => textView.SetBackgroundColor(ThemeService.Instance.ListSeparatorColor.ToAndroidColor()));

            // Registered under admin_content_layout, the post layout that has validate controls.
            staticBindingSetDictionary.Add(Resource.Layout.admin_content_layout, staticBindingSet);
        }
        
        /// <summary>
        /// Same background, declare text and separator styling as AddUscStaticBindingSet but
        /// without the validate image and text, for the layout with no actions.
        /// </summary>
        private void AddIdeaStaticBindingSet(Dictionary<int, StaticBindableAdapter.StaticBindingSet> staticBindingSetDictionary)
        {
            var staticBindingSet = new StaticBindableAdapter.StaticBindingSet();

            staticBindingSet
                .Bind<ConstraintLayout>(Resource.Id.contentLayout)
                .Do(v => v.SetBackgroundColor(ThemeService.Instance.PostBackgroundColor.ToAndroidColor()));

            staticBindingSet
                .Bind<TextView>(Resource.Id.textViewDeclare)
                .Do(textView => ThemeHelper.FormatViewText(textView, TypefaceStyle.Normal, 15f));
            
            staticBindingSet
                .Bind<View>(Resource.Id.bottomLine)
                .Do(textView => textView.SetBackgroundColor(ThemeService.Instance.ListSeparatorColor.ToAndroidColor()));

            staticBindingSetDictionary.Add(Resource.Layout.admin_content_layout_no_actions, staticBindingSet);
        }
        
        /// <summary>
        /// Section headers only need their title formatted in the shared list section style.
        /// </summary>
        private void AddHeaderStaticBindingSet(Dictionary<int, StaticBindableAdapter.StaticBindingSet> staticBindingSetDictionary)
        {
            var staticBindingSet = new StaticBindableAdapter.StaticBindingSet();

            staticBindingSet
                .Bind<TextView>(Resource.Id.sectionTitleTextView)
                .Do(textView => ThemeHelper.FormatListSectionTitle(textView));

            staticBindingSetDictionary.Add(Resource.Layout.header_section_title, staticBindingSet);
        }
    }
}
