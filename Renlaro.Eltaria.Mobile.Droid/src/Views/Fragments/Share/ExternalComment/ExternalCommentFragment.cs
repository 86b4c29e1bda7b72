/*
 * Lists external comments in a fragment placed in RootViewModel's content frame, with a
 * MessageInput to post a comment and attach media. Tapping an item can open its details.
 * ViewModel_PropertyChanged, hooked in both OnViewModelSet and OnViewCreated, reacts to changes in
 * Comments, SelectedMedias and ShouldShowImageBtn. It scrolls the list, rebuilds the
 * selected-media adapter or toggles the input's image button, checking that a view exists first.
 * OnViewCreated wires the input events, the comments adapter with its long-click and details
 * handlers, and a scroll listener that runs LoadNextCommand. OnDestroyView detaches them, and all
 * actions go to commands on ExternalCommentsViewModel.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Activity;
using AndroidX.RecyclerView.Widget;
using AndroidX.SwipeRefreshLayout.Widget;
using Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.BackCallbacks;
using Renlaro.Eltaria.Mobile.Droid.Helpers.RecyclerViewHelper;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Post.Adapters;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Share.ExternalComment.Adapter;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Share.ExternalComment.Model;
using MvvmCross.DroidX.RecyclerView;
using Google.Android.Material.Behavior;
using Google.Android.Material.Snackbar;
using Google.Android.Material.TextField;

using MvvmCross.Binding;
using MvvmCross.Commands;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.Core.ViewModels.Share.ExternalComment;
using Eltaria.Mobile.Core.ViewModels.Upload;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using static Google.Android.Material.Snackbar.Snackbar;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Share.ExternalComment
{
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.content_frame, true, 2130772022, 2130771969, 2130771968, 2130772024)]
    [Register("renlaro.eltaria.mobile.droid.views.fragment.share.externalComment.ExternalCommentFragment")]
    public class ExternalCommentFragment : FragmentBase<ExternalCommentsViewModel>, IExternalCommentsClickListener
    {
        protected override int FragmentId => Resource.Layout.external_comment_fragment;
        protected override int SelectedMenuEntryId => "MenuEntryHome".GetMenuEntryViewId();
        /// <summary>
        /// Each read builds a new MvxCommand; the adapter gets it once, in OnViewCreated. A long
        /// press reaches ExternalCommentItemLongClick, which deletes the comment.
        /// </summary>
        public ICommand OnItemLongClick => new MvxCommand<ExternalCommentItemViewModel>(ExternalCommentItemLongClick);
        protected override bool ShouldLockDrawerMenu => true;
        public override void OnViewModelSet()
        {
          
            base.OnViewModelSet();
            // Removing before adding keeps a single subscription, since OnViewCreated repeats this
            // pair.
            this.ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
            this.ViewModel.PropertyChanged += ViewModel_PropertyChanged;
        }

        /// <summary>
        /// The title comes from ViewModel.TitleView. When the host is not a RootActivity, the
        /// null-conditional call does nothing.
        /// </summary>
        protected override void SetSupportActionBarTitle()
        {
            (this.Activity as RootActivity)?.SetSupportActionBarTitle(ViewModel.TitleView);
        }

        /// <summary>
        /// Only the three property names below are acted on. Any other change is ignored.
        /// </summary>
        private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ViewModel.Comments))
            {
                // Scrolling to position 0 shows the first item once the Comments collection has
                // been replaced. A missing view skips the scroll.
                var commentsList = View?.FindViewById<MvxRecyclerView>(2131297375);
                if (commentsList != null)
                {
                    commentsList.SmoothScrollToPosition(0);
                }
            }
            else if (e.PropertyName == nameof(ViewModel.SelectedMedias))
            {
                // View is dereferenced below, so a change that arrives without a view is ignored.
                // OnViewCreated later builds the adapter from the current collection.
                if (ViewModel.SelectedMedias != null && View != null)
                {
                    // The adapter takes the collection in its constructor, so each change gets a
                    // new one. On a fresh object the -=/+= pairs just attach one handler each.
                    var mediaAdapter = new SelectedMediaCommentRecyclerViewAdapter(ViewModel.SelectedMedias);

                    mediaAdapter.ClickOnImageView -= OnClickOnSelectedMedia;
                    mediaAdapter.ClickOnImageView += OnClickOnSelectedMedia;

                    mediaAdapter.RemoveImageView -= OnRemoveSelectedMedia;
                    mediaAdapter.RemoveImageView += OnRemoveSelectedMedia;
                    var rcv = View.FindViewById<HorizontalMvxRecyclerView>(2131297379);
                    // With false, RecyclerView does not remove and recycle the current item views
                    // before the new adapter binds.
                    rcv.SwapAdapter(mediaAdapter, false);

                    // The send button follows whether any media is selected: two images pass true,
                    // and none passes false.
                    View.FindViewById<MessageInput>(2131297374)
                        .UpdateSendBtnForMedias(ViewModel.SelectedMedias.Any());
                }
            }
            else if (e.PropertyName == nameof(ViewModel.ShouldShowImageBtn) && View != null)
            {
                if (ViewModel.ShouldShowImageBtn)
                    View.FindViewById<MessageInput>(2131297374).ShowImageButton();
                else
                    View.FindViewById<MessageInput>(2131297374).HideImageButton();
            }
        }
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Repeats the OnViewModelSet subscription; removing first keeps one handler.
            this.ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
            this.ViewModel.PropertyChanged += ViewModel_PropertyChanged;

            if (this.Activity is RootActivity rootActivity)
            {
                // Tied to ViewLifecycleOwner, the callback is dropped by the dispatcher when this
                // view is destroyed. Only a RootActivity host registers one.
                _onBackPressedCallback = new BaseViewModelCloseBackPressedCallback(ViewModel);
                rootActivity.OnBackPressedDispatcher.AddCallback(ViewLifecycleOwner, _onBackPressedCallback);
            }


            if (this.View != null)
            {
                var input = this.View.FindViewById<MessageInput>(2131297374);
                if (input != null)
                {
                    // Same -=/+= pattern for the input's events, followed by the starting state of
                    // the image button.
                    input.OnSubmit -= OnSubmit;
                    input.OnSubmit += OnSubmit;
                    input.OnAddAttachement -= OnAddAttachement;
                    input.OnAddAttachement += OnAddAttachement;
                    if (ViewModel.ShouldShowImageBtn)
                        this.View.FindViewById<MessageInput>(2131297374).ShowImageButton();
                    else
                        this.View.FindViewById<MessageInput>(2131297374).HideImageButton();
                }
                var comments = this.View.FindViewById<MvxRecyclerView>(2131297375);
                if (comments != null)
                {
                    // Built with false as the second argument and a NavigateToDetails handler; the
                    // details fragment passes true and sets no such handler.
                    var adapter = new ExternalCommentBindableRecyclerAdapter((this.BindingContext as IMvxAndroidBindingContext), false)
                    {
                        ItemLongClick = OnItemLongClick,
                        NavigateToDetails = NavigateToDetails,
                    };

                    // Lets the adapter call OnImageClicked and OnCommentLongClicked on this
                    // fragment.
                    adapter.SetClickListener(this);
                    comments.Adapter = adapter;
                    comments.AddItemDecoration(new GridSpaceItemDecoration(8));

                    // The listener's callback runs LoadNextCommand. ClearOnScrollListeners in
                    // OnDestroyView removes it.
                    var scrollListener = new ExternalCommentsOnScrollListener(() => ViewModel.LoadNextCommand.Execute());
                    comments.AddOnScrollListener(scrollListener);
                }


                var titleView = this.View.FindViewById<TextView>(2131297378);
                ThemeHelper.FormatViewText(titleView, Android.Graphics.TypefaceStyle.Normal, 15);
                var addHeaderComment = this.View.FindViewById<TextView>(2131297373);
                ThemeHelper.FormatViewButtonRounded(addHeaderComment, Android.Graphics.Color.LightGray, Android.Graphics.Color.Red);

                var itemsRecyclerview = this.View.FindViewById<HorizontalMvxRecyclerView>(2131297379);
                // The decoration sits on the RecyclerView, so it stays through every SwapAdapter
                // in ViewModel_PropertyChanged. It is added once per view.
                itemsRecyclerview.AddItemDecoration(new RightSpaceItemDecoration(8));
                if (ViewModel.SelectedMedias != null)
                {
                    // The adapter is new, so the handlers are added without a prior removal.
                    var mediaAdapter = new SelectedMediaCommentRecyclerViewAdapter(ViewModel.SelectedMedias);
                    mediaAdapter.ClickOnImageView += OnClickOnSelectedMedia;
                    mediaAdapter.RemoveImageView += OnRemoveSelectedMedia;
                    itemsRecyclerview.SwapAdapter(mediaAdapter, false);
                }


            }


        }
        /// <summary>
        /// Invoked by the adapter for an item. A null item or a missing ViewModel skips navigation.
        /// </summary>
        private void NavigateToDetails(object sender, ExternalCommentItemViewModel e)
        {
            if (e != null && ViewModel != null)
            {
                ViewModel.NavigateToDetailsCommentCommand.ExecuteAsync(e);
            }
        }
        private void ExternalCommentItemLongClick(ExternalCommentItemViewModel e)
        {
            // A long-pressed comment goes straight to DeleteCommentCommand.
            ViewModel.DeleteCommentCommand.ExecuteAsync(e);
        }
        private void OnSubmit(object sender, Java.Lang.ICharSequence input)
        {
            // The Java character sequence becomes a .NET string for CreateCommentCommand.
            ViewModel.CreateCommentCommand.ExecuteAsync(input.ToString());
        }
        /// <summary>
        /// Detaches what OnViewCreated attached while the view can still be searched with
        /// FindViewById.
        /// </summary>
        public override void OnDestroyView()
        {
            if (this.View != null)
            {
                var input = this.View.FindViewById<MessageInput>(2131297374);
                if (input != null)
                {
                    input.OnSubmit -= OnSubmit;
                    input.OnAddAttachement -= OnAddAttachement;
                }
                var comments = this.View.FindViewById<MvxRecyclerView>(2131297375);
                if (comments != null)
                {
                    // Removes every scroll listener on the list, including the one that triggers
                    // LoadNextCommand.
                    comments.ClearOnScrollListeners();
                }
                if (ViewModel != null)
                {
                    // Stops property changes from reaching a fragment whose view is gone.
                    ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
                }
                base.OnDestroyView();
            }
        }

        private void OnRemoveSelectedMedia(object sender, UploadImageViewModel e)
        {
            // The view model removes the item, and the resulting SelectedMedias change rebuilds
            // the media adapter.
            ViewModel.RemoveSelectedImageCommand.Execute(e);
        }

        private void OnClickOnSelectedMedia(object sender, UploadImageViewModel e)
        {

            // Opens the tapped selected media item through ShowSelectedMediaImage.
            ViewModel.ShowSelectedMediaImage.Execute(e);
        }

        public void OnAddAttachement(object sender, System.EventArgs args)
        {
            // Raised by the MessageInput's attachment action; it opens the media chooser.
            ViewModel.ShowMediaChooserCommand.Execute();
        }

        public void OnImageClicked(ExternalCommentItemViewModel comment)
        {
            // Called by the adapter through IExternalCommentsClickListener. It opens the gallery
            // for the tapped comment.
            ViewModel.ShowImageGalleryCommand.Execute(comment);
        }

        /// <summary>
        /// Left empty; deletion on long press goes through the ItemLongClick command set in
        /// OnViewCreated.
        /// </summary>
        public void OnCommentLongClicked(ExternalCommentItemViewModel comment)
        {

        }
    }
}
