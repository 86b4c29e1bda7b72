/*
 * Shows the sub-comments of one external comment in a fragment placed in RootViewModel's content
 * frame, with a MessageInput to post a sub-comment and attach media. OnViewModelSet and
 * OnViewCreated both hook ViewModel_PropertyChanged. That handler reacts to changes in
 * SubComments, SelectedMedias and ShouldShowImageBtn by scrolling the list, rebuilding the
 * selected-media adapter or toggling the input's image button. OnViewCreated wires the input
 * events, the list adapter and a scroll listener that runs LoadNextCommand, and OnDestroyView
 * removes them again. Each user action is passed on to a command on
 * ExternalCommentDetailsViewModel.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using AndroidX.Activity;
using AndroidX.RecyclerView.Widget;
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
using Google.Android.Material.TextField;
using System;
using System.ComponentModel;
using System.Linq;
using System.Windows.Input;
using static Google.Android.Material.Snackbar.Snackbar;
using MvvmCross.Binding;
using MvvmCross.Commands;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.Mobile.Core.ViewModels.Root;
using Eltaria.Mobile.Core.ViewModels.Share.ExternalComment;
using Eltaria.Mobile.Core.ViewModels.Upload;
using AndroidX.SwipeRefreshLayout.Widget;
using Google.Android.Material.Snackbar;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Share.ExternalComment
{
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.content_frame, true, 2130772022, 2130771969, 2130771968, 2130772024)]
    [Register("renlaro.eltaria.mobile.droid.views.fragment.share.externalComment.ExternalCommentDetailsFragment")]
    public class ExternalCommentDetailsFragment : FragmentBase<ExternalCommentDetailsViewModel>, IExternalCommentsClickListener
    {

        protected override int FragmentId => Resource.Layout.external_comment_details_fragment;
        protected override int SelectedMenuEntryId => "MenuEntryHome".GetMenuEntryViewId();
        protected override bool ShouldLockDrawerMenu => true;
        /// <summary>
        /// Each read builds a new MvxCommand, but the adapter reads it only once, in OnViewCreated.
        /// A long press on an item then reaches ExternalCommentItemLongClick, which deletes that
        /// sub-comment.
        /// </summary>
        public ICommand OnItemLongClick => new MvxCommand<ExternalCommentItemViewModel>(ExternalCommentItemLongClick);
        public override void OnViewModelSet()
        {
            base.OnViewModelSet();
            // Removing before adding keeps exactly one subscription, even though OnViewCreated
            // repeats this pair. Removing a handler that is not attached does nothing in C#.
            this.ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
            this.ViewModel.PropertyChanged += ViewModel_PropertyChanged;
        }

        /// <summary>
        /// The title comes from ViewModel.TitleView. When the host activity is not a RootActivity,
        /// the null-conditional call does nothing.
        /// </summary>
        protected override void SetSupportActionBarTitle()
        {
            (this.Activity as RootActivity)?.SetSupportActionBarTitle(ViewModel.TitleView);
        }

		/// <summary>
		/// Runs for every ViewModel property change. Only three property names are acted on, and
		/// any other name falls through with no effect.
		/// </summary>
		private void ViewModel_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == nameof(ViewModel.SubComments))
            {
                // View may be null when the event fires, hence the ?. lookup. Scrolling to
                // position 0 brings the first item into view after SubComments is replaced.
                var commentsList = View?.FindViewById<MvxRecyclerView>(2131297369);
                if (commentsList != null)
                {
                    commentsList.SmoothScrollToPosition(0);
                }
            }
            else if (e.PropertyName == nameof(ViewModel.SelectedMedias))
            {
                // A null collection leaves the current media adapter and the send button as they
                // were.
                if (ViewModel.SelectedMedias != null)
                {
                    // The adapter takes the collection in its constructor, so a new one is built
                    // on each change. On a fresh object the -=/+= pairs simply attach one handler
                    // each.
                    var mediaAdapter = new SelectedMediaCommentRecyclerViewAdapter(ViewModel.SelectedMedias);
                    mediaAdapter.ClickOnImageView -= OnClickOnSelectedMedia;
                    mediaAdapter.ClickOnImageView += OnClickOnSelectedMedia;

                    mediaAdapter.RemoveImageView -= OnRemoveSelectedMedia;
                    mediaAdapter.RemoveImageView += OnRemoveSelectedMedia;
                    var rcv = View.FindViewById<HorizontalMvxRecyclerView>(2131297372);
                    // With false, RecyclerView does not remove and recycle the current item views
                    // before the new adapter takes over.
                    rcv.SwapAdapter(mediaAdapter, false);

                    // The send button follows whether any media is selected: one selected image
                    // passes true, and an empty collection passes false.
                    View.FindViewById<MessageInput>(2131297368).UpdateSendBtnForMedias(ViewModel.SelectedMedias.Any());
                }
            }
            else if (e.PropertyName == nameof(ViewModel.ShouldShowImageBtn))
            {
                // Applies later changes of the flag. Its starting value is applied once in
                // OnViewCreated.
                if (ViewModel.ShouldShowImageBtn)
                    View.FindViewById<MessageInput>(2131297368).ShowImageButton();
                else
                    View.FindViewById<MessageInput>(2131297368).HideImageButton();
            }
        }
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // Repeats the subscription from OnViewModelSet; removing first keeps a single handler.
            this.ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
            this.ViewModel.PropertyChanged += ViewModel_PropertyChanged;

            if (this.Activity is RootActivity rootActivity)
            {
                // The callback is tied to ViewLifecycleOwner, so the dispatcher drops it when this
                // view is destroyed. Only a RootActivity host gets one.
                _onBackPressedCallback = new BaseViewModelCloseBackPressedCallback(ViewModel);
                rootActivity.OnBackPressedDispatcher.AddCallback(ViewLifecycleOwner, _onBackPressedCallback);
            }


            if (this.View != null)
            {
                var input = this.View.FindViewById<MessageInput>(2131297368);
                if (input != null)
                {
                    // Same -=/+= pattern for the input's events. The image button is set here
                    // because the property handler only sees later changes.
                    input.OnSubmit -= OnSubmit;
                    input.OnSubmit += OnSubmit;
                    input.OnAddAttachement -= OnAddAttachement;
                    input.OnAddAttachement += OnAddAttachement;
                    if (ViewModel.ShouldShowImageBtn)
                        input.ShowImageButton();
                    else
                        input.HideImageButton();
                }
                var comments = this.View.FindViewById<MvxRecyclerView>(2131297369);
                if (comments != null)
                {
                    // Built from the fragment's binding context with true as the second argument.
                    // Unlike the comments list fragment, no NavigateToDetails handler is set here.
                    var adapter = new ExternalCommentBindableRecyclerAdapter((this.BindingContext as IMvxAndroidBindingContext), true)
                    {
                        ItemLongClick = OnItemLongClick,
                    };
                    // Gives the adapter this fragment as IExternalCommentsClickListener, so it can
                    // call OnImageClicked and OnCommentLongClicked.
                    adapter.SetClickListener(this);
                    comments.Adapter = adapter;
                    comments.AddItemDecoration(new GridSpaceItemDecoration(8));

                    // The listener's callback runs LoadNextCommand. ClearOnScrollListeners in
                    // OnDestroyView removes it.
                    var scrollListener = new ExternalCommentsOnScrollListener(() => ViewModel.LoadNextCommand.Execute());
                    comments.AddOnScrollListener(scrollListener);
                }


                var addHeaderComment = this.View.FindViewById<TextView>(2131297367);
                ThemeHelper.FormatViewButtonRounded(addHeaderComment, Android.Graphics.Color.LightGray, Android.Graphics.Color.Red);

                var itemsRecyclerview = this.View.FindViewById<HorizontalMvxRecyclerView>(2131297372);
                // The decoration belongs to the RecyclerView, not the adapter, so it survives
                // every later SwapAdapter in ViewModel_PropertyChanged. It is added only once per
                // view.
                itemsRecyclerview.AddItemDecoration(new RightSpaceItemDecoration(8));
                if (ViewModel.SelectedMedias != null)
                {
                    // No prior removal is needed because the adapter was just created.
                    var mediaAdapter = new SelectedMediaCommentRecyclerViewAdapter(ViewModel.SelectedMedias);
                    mediaAdapter.ClickOnImageView += OnClickOnSelectedMedia;
                    mediaAdapter.RemoveImageView += OnRemoveSelectedMedia;
                    itemsRecyclerview.SwapAdapter(mediaAdapter, false);
                }
            }


        }
        /// <summary>
        /// Converts the Java character sequence to a .NET string before passing it to
        /// CreateSubCommentCommand.
        /// </summary>
        private void OnSubmit(object sender, Java.Lang.ICharSequence input)
        {
            ViewModel.CreateSubCommentCommand.Execute(input.ToString());
        }

        /// <summary>
        /// A long-pressed sub-comment goes straight to DeleteSubCommentCommand.
        /// </summary>
        private void ExternalCommentItemLongClick(ExternalCommentItemViewModel e)
        {
            ViewModel.DeleteSubCommentCommand.Execute(e);
        }

        /// <summary>
        /// Undoes the OnViewCreated hookups before base.OnDestroyView. FindViewById needs the view
        /// to still be present, which is why this runs first.
        /// </summary>
        public override void OnDestroyView()
        {
            if (this.View != null)
            {
                var input = this.View.FindViewById<MessageInput>(2131297368);
                if (input != null)
                {
                    input.OnSubmit -= OnSubmit;
                    input.OnAddAttachement -= OnAddAttachement;
                }
                var comments = this.View.FindViewById<MvxRecyclerView>(2131297369);
                if (comments != null)
                {
                    // Drops every scroll listener on the list, including the one that triggers
                    // LoadNextCommand.
                    comments.ClearOnScrollListeners();
                }
                if (ViewModel != null)
                {
                    ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
                }
            }
            // Covers the case where View is already null. A second removal of the same handler is
            // harmless.
            if (ViewModel != null)
            {
                ViewModel.PropertyChanged -= ViewModel_PropertyChanged;
            }
            base.OnDestroyView();
        }
        /// <summary>
        /// Removing a media item goes through RemoveSelectedImageCommand. The resulting
        /// SelectedMedias change then rebuilds the adapter.
        /// </summary>
        private void OnRemoveSelectedMedia(object sender, UploadImageViewModel e)
        {
            ViewModel.RemoveSelectedImageCommand.Execute(e);
        }

        private void OnClickOnSelectedMedia(object sender,UploadImageViewModel e)
        {

            // Tapping a selected media item opens it through ShowSelectedMediaImage.
            ViewModel.ShowSelectedMediaImage.Execute(e);
        }
        public void OnAddAttachement(object sender, System.EventArgs args)
        {
            // Raised by the MessageInput's attachment action; it opens the media chooser through
            // the view model.
            ViewModel.ShowMediaChooserCommand.Execute();
        }
        public void OnImageClicked(ExternalCommentItemViewModel comment)
        {
            // Called by the list adapter through IExternalCommentsClickListener. It opens the
            // gallery for the tapped sub-comment.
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
