/*
 * Action sheet offering comment, share, chat, bookmark, report, block user, archive, delete, edit
 * and copy-link options. OnCreateView inflates the bound layout. OnViewCreated then themes each
 * option's label and icon and wires both views to one shared handler, so tapping either the text
 * or the icon does the same thing. Each handler runs one view-model command without awaiting it
 * and then awaits the view model's Close. The bookmark, report and block handlers also call
 * ShowBottomNav between those two steps.
 */
using System;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using MvvmCross.Commands;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.Mobile.Core.ViewModels.Home;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.Views.BottomSheet
{
    [MvxDialogFragmentPresentation(Cancelable = true)]
    public class MoblockBottomSheetDialog : BottomSheetFragmentBase<MoblockActionSheetViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            // The base view is discarded; the bound action-sheet layout becomes the fragment's
            // view.
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            return this.BindingInflate(Resource.Layout.MoblockActionSheet, null);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);

            // With no layout there is nothing to theme or wire.
            if (view == null)
                return;

            // View is the layout returned by OnCreateView, the same object as the view argument.
            var rootLayout = View.FindViewById<RelativeLayout>(Resource.Id.actionSheetBackground);
            rootLayout.SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());

            var commentTextView = View.FindViewById<TextView>(Resource.Id.commentMenu);
            commentTextView.Text = Moblocks.TxtCommentActionTitle;
            var commentIconView = View.FindViewById<ImageView>(Resource.Id.commentIconButton);
            FormatViews(commentTextView, commentIconView);
            // Removing the handler before adding it keeps exactly one subscription if
            // OnViewCreated runs again on the same views, so a tap never fires the handler twice.
            // The same pattern is repeated for every option below.
            commentTextView.Click -= CommentkMenuClicked;
            commentTextView.Click += CommentkMenuClicked;
            commentIconView.Click -= CommentkMenuClicked;
            commentIconView.Click += CommentkMenuClicked;

            var shareTextView = View.FindViewById<TextView>(Resource.Id.shareMenuTextView);
            shareTextView.Text = Moblocks.TxtShareActionTitle;
            var shareIconView = View.FindViewById<ImageView>(Resource.Id.shareMenuIconImageView);
            FormatViews(shareTextView, shareIconView);
            shareTextView.Click -= ShareMenuClicked;
            shareTextView.Click += ShareMenuClicked;
            shareIconView.Click -= ShareMenuClicked;
            shareIconView.Click += ShareMenuClicked;

            // The chat option runs the view model's share-link command.
            var chatTextView = View.FindViewById<TextView>(Resource.Id.chatMenuTextView);
            chatTextView.Text = Moblocks.TxtChatActionTitle;
            var chatIconView = View.FindViewById<ImageView>(Resource.Id.chatMenuIconImageView);
            FormatViews(chatTextView, chatIconView);
            chatTextView.Click -= SendMessageMenuClicked;
            chatTextView.Click += SendMessageMenuClicked;
            chatIconView.Click -= SendMessageMenuClicked;
            chatIconView.Click += SendMessageMenuClicked;

            // The bookmark and block-user labels get no text here. They keep whatever the layout
            // or its bindings supply, and only their styling and click wiring happen in this
            // method.
            var bookmarkOptionTextView = View.FindViewById<TextView>(Resource.Id.bookmarkOptionTextView);
            var bookmarkIconImageView = View.FindViewById<ImageView>(Resource.Id.bookmarkIconImageView);
            FormatViews(bookmarkOptionTextView, bookmarkIconImageView);
            bookmarkOptionTextView.Click -= BookmarkMenuClicked;
            bookmarkOptionTextView.Click += BookmarkMenuClicked;
            bookmarkIconImageView.Click -= BookmarkMenuClicked;
            bookmarkIconImageView.Click += BookmarkMenuClicked;

            var reportContentTextView = View.FindViewById<TextView>(Resource.Id.reportContentMenu);
            reportContentTextView.Text = Moblocks.TxtReportActionTitle;
            var reportIconView = View.FindViewById<ImageView>(Resource.Id.reportMenuIconImageView);
            FormatViews(reportContentTextView, reportIconView);
            reportContentTextView.Click -= ReportContentClicked;
            reportContentTextView.Click += ReportContentClicked;
            reportIconView.Click -= ReportContentClicked;
            reportIconView.Click += ReportContentClicked;

            var blockUserOptionTextView = View.FindViewById<TextView>(Resource.Id.blockUserOptionTextView);
            var blockUserIconImageView = View.FindViewById<ImageView>(Resource.Id.blockUserIconImageView);
            FormatViews(blockUserOptionTextView, blockUserIconImageView);
            blockUserOptionTextView.Click -= BlockUserClicked;
            blockUserOptionTextView.Click += BlockUserClicked;
            blockUserIconImageView.Click -= BlockUserClicked;
            blockUserIconImageView.Click += BlockUserClicked;


            // The archive, delete and edit labels take their text from the MyContent strings
            // rather than from the Moblocks strings.
            var archivePostOption = View.FindViewById<TextView>(Resource.Id.archivePostOptionTextView);
            archivePostOption.Text = MyContent.TxtArchiveBtn;
            var archivePostIconImageView = View.FindViewById<ImageView>(Resource.Id.archivePostIconImageView);
            FormatViews(archivePostOption, archivePostIconImageView);
            archivePostOption.Click -= ArchivePostClicked;
            archivePostOption.Click += ArchivePostClicked;
            archivePostIconImageView.Click -= ArchivePostClicked;
            archivePostIconImageView.Click += ArchivePostClicked;

            var deletePostOption = View.FindViewById<TextView>(Resource.Id.deletePostOptionTextView);
            deletePostOption.Text = MyContent.TxtDeleteBtn;
            var deletePostIconImageView = View.FindViewById<ImageView>(Resource.Id.deletePostIconImageView);
            FormatViews(deletePostOption, deletePostIconImageView);
            deletePostOption.Click -= DeletePostClicked;
            deletePostOption.Click += DeletePostClicked;
            deletePostIconImageView.Click -= DeletePostClicked;
            deletePostIconImageView.Click += DeletePostClicked;


            var editPostOption = View.FindViewById<TextView>(Resource.Id.editPostOptionTextView);
            editPostOption.Text = MyContent.TxtEditBtn;
            var editPostIconImageView = View.FindViewById<ImageView>(Resource.Id.editPostIconImageView);
            FormatViews(editPostOption, editPostIconImageView);
            editPostOption.Click -= EditPostClicked;
            editPostOption.Click += EditPostClicked;
            editPostIconImageView.Click -= EditPostClicked;
            editPostIconImageView.Click += EditPostClicked;



            var copyLinkTextView = View.FindViewById<TextView>(Resource.Id.copyLinkTextView);
            // The copy-link label reuses the ShareControl string.
            copyLinkTextView.Text = ShareControl.TxtCopyInternalLinkNetworkName;
            var copyLinkIconImageView = View.FindViewById<ImageView>(Resource.Id.copyLinkIconImageView);
            FormatViews(copyLinkTextView, copyLinkIconImageView);
            copyLinkTextView.Click -= CopyLinkClicked;
            copyLinkTextView.Click += CopyLinkClicked;
            copyLinkIconImageView.Click -= CopyLinkClicked;
            copyLinkIconImageView.Click += CopyLinkClicked;
        }

        /// <summary>
        /// Makes the label bold through ThemeHelper and tints the icon with the theme foreground
        /// color, so each label and icon pair matches the themed background.
        /// </summary>
        private void FormatViews(TextView label, ImageView icon)
        {
            ThemeHelper.FormatViewText(label, TypefaceStyle.Bold);
            icon.SetColorFilter(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());
        }

        /// <summary>
        /// async void because it is an event handler, so nothing awaits it and an exception from
        /// Close is not seen by any caller. The command's Execute is not awaited, so Close starts
        /// right after the command is started.
        /// </summary>
        private async void CommentkMenuClicked(object sender, EventArgs e)
        {
            ViewModel.ShowPostCommentCommand.Execute();
            await ViewModel.Close();
        }

        private async void ShareMenuClicked(object sender, EventArgs e)
        {
            ViewModel.ShowShareDialogCommand.Execute();
            await ViewModel.Close();
        }

        private async void SendMessageMenuClicked(object sender, EventArgs e)
        {
            // Bound to the chat option, though it runs ShowShareLinkCommand.
            ViewModel.ShowShareLinkCommand.Execute();
            await ViewModel.Close();
        }

        private async void BookmarkMenuClicked(object sender, EventArgs e)
        {

            ViewModel.BookmarkCommand.Execute();
            // ShowBottomNav runs before Close, and only in the bookmark, report and block
            // handlers. The other handlers close without it.
            ShowBottomNav();
            await ViewModel.Close();
        }

        private async void ReportContentClicked(object sender, EventArgs e)
        {
            ViewModel.ReportContentCommand.Execute();
            // Same order as bookmark: command, then bottom navigation, then close.
            ShowBottomNav();
            await ViewModel.Close();
        }

        private async void BlockUserClicked(object sender, EventArgs e)
        {
            ViewModel.BlockContentCommand.Execute();
            ShowBottomNav();
            await ViewModel.Close();
        }

        private async void ArchivePostClicked(object sender, EventArgs e)
        {
            // Runs the archive command, then closes without restoring the bottom navigation.
            ViewModel.ArchivePostCommand.Execute();
            await ViewModel.Close();
        }

        private async void DeletePostClicked(object sender, EventArgs e)
        {
            // Runs the delete command, then closes; the command is not awaited before the sheet is
            // closed.
            ViewModel.DeletePostCommand.Execute();
            await ViewModel.Close();

        }

        private async void EditPostClicked(object sender, EventArgs e)
        {
            // Runs the edit command, then closes the sheet.
            ViewModel.EditPostCommand.Execute();
            await ViewModel.Close();
        }

        private async void CopyLinkClicked(object sender, EventArgs e)
        {
            // Runs the copy-link command, then closes the sheet.
            ViewModel.CopyLinkCommand.Execute();
            await ViewModel.Close();
        }
    }
}
