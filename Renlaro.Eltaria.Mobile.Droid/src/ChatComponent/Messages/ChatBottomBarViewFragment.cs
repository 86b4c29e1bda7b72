/*
 * Shows a bottom sheet of actions for one chat message (copy, forward, reply, delete) plus a
 * reaction picker, bound to a ChatMessagesActionsViewModel. OnCreateView inflates the bound
 * layout, and OnViewCreated then styles it from the theme service and wires the reaction picker.
 * This second step must run after the view exists, because InitLayout reads View. Choosing a
 * reaction runs that reaction's update command, refreshes the picker and closes the sheet through
 * the view model's CancelCommand. Dismissing the sheet runs the same command.
 */
using Android.Content;
using Android.Graphics;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.ConstraintLayout.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Reactions;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.Views;
using Eltaria.Mobile.Core.ViewModels.Chat;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.Theme;

namespace Renlaro.Eltaria.Mobile.Droid.ChatComponent.Messages
{
    [Android.Runtime.Register("renlaro.eltaria.mobile.droid.chatcomponent.messages.ChatBottomBarViewFragment")]
    public class ChatBottomBarViewFragment : BottomSheetFragmentBase<ChatMessagesActionsViewModel>
    {
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container,
            Bundle savedInstanceState)
        {
            var view = base.OnCreateView(inflater, container, savedInstanceState);
            // BindingInflate ties the layout's bindings to this fragment's view model, and the
            // returned view becomes the fragment's View.
            return this.BindingInflate(Resource.Layout.view_custom_bottom_sheet_chat_bottom_bar, null);
        }

        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            InitLayout();
        }

        private void InitLayout()
        {
            // Every lookup below goes through View, so nothing is styled or wired when there is no
            // view.
            if (View == null)
                return;
            //bg color
            var bgLayout = View.FindViewById<ConstraintLayout>(Resource.Id.bg_layout);
            bgLayout.SetBackgroundColor(ThemeService.Instance.BottomMenuBackgroundColor.ToAndroidColor());
            //buttons
            var copyView = View.FindViewById<TextView>(Resource.Id.copy_btn);
            var forwardView = View.FindViewById<TextView>(Resource.Id.forward_btn);
            var replyView = View.FindViewById<TextView>(Resource.Id.reply_to_message_btn);
            // Only the reply label is set here, from ChatStrings.
            replyView.Text = ChatStrings.TxtReplyButtonLabel;
            var deleteView = View.FindViewById<TextView>(Resource.Id.delete_btn);

            // All four action labels get the same normal typeface style and size value.
            ThemeHelper.FormatViewText(copyView, TypefaceStyle.Normal, 15);
            ThemeHelper.FormatViewText(forwardView, TypefaceStyle.Normal, 15);
            ThemeHelper.FormatViewText(replyView, TypefaceStyle.Normal, 15);
            ThemeHelper.FormatViewText(deleteView, TypefaceStyle.Normal, 15);

            var copyIcon = View.FindViewById<ImageView>(Resource.Id.copy_icon);
            var forwardIcon = View.FindViewById<ImageView>(Resource.Id.forward_icon);
            var replyIcon = View.FindViewById<ImageView>(Resource.Id.reply_icon);
            var deleteIcon = View.FindViewById<ImageView>(Resource.Id.delete_icon);

            // The four icons share one tint, the theme's bottom-menu selected color.
            copyIcon.SetColorFilter(ThemeService.Instance.BottomMenuSelected.ToAndroidColor());
            forwardIcon.SetColorFilter(ThemeService.Instance.BottomMenuSelected.ToAndroidColor());
            replyIcon.SetColorFilter(ThemeService.Instance.BottomMenuSelected.ToAndroidColor());
            deleteIcon.SetColorFilter(ThemeService.Instance.BottomMenuSelected.ToAndroidColor());

            var reactions = View.FindViewById<AvailableCustomReactionView>(Resource.Id.reactions);
            // The picker starts from the reactions the message already has.
            reactions.InitValues(ViewModel.Message.Reactions);
            // Removing the handler before adding it keeps a repeated InitLayout from subscribing
            // twice, which would run the update command twice per tap.
            reactions.ReactionSelected -= OnReactionClicked;
            reactions.ReactionSelected += OnReactionClicked;
        }

        public void OnReactionClicked(object sender, ReactionClickedArgs args)
        {
            // Returns when args is null, its Reactions is null, or the fragment no longer has a
            // view to refresh.
            if (args is not { Reactions: { }} || View is not { } view)
            {
                return;
            }
            
            // The update command gets the tapped reaction type, and the picker's selected state is
            // redrawn from the same Reactions object afterwards.
            args.Reactions.UpdateReactionCommand.Execute(args.ReactionType);
            
            var reactionView = view.FindViewById<AvailableCustomReactionView>(Resource.Id.reactions);
            reactionView.InitSelectedState(args.Reactions);
            // Picking a reaction also closes the sheet.
            ViewModel.CancelCommand.Execute();
        }
        
        /// <summary>
        /// Back presses and touches outside the sheet go through the same CancelCommand as a chosen
        /// reaction.
        /// </summary>
        public override void OnCancel(IDialogInterface dialog)
        {
            ViewModel.CancelCommand.Execute();
        }
    }
}
