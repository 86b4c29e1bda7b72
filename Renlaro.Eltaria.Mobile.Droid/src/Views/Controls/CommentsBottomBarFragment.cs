/*
 * A bottom sheet of actions for one comment: edit, delete, report and reply rows, plus a reaction
 * picker, all bound to PostDetailV2CommentsActionsViewModel through MvvmCross. OnCreateView
 * inflates the bound layout, and OnViewCreated then applies theme colours and fonts and wires the
 * reaction picker. Picking a reaction runs the reaction's own update command, refreshes the
 * picker's selected state, then runs the view model's CancelCommand. Cancelling the dialog runs
 * the same CancelCommand, so both exits go through one command.
 */
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Graphics;
using AndroidX.ConstraintLayout.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.Reactions;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Base;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Eltaria.Mobile.Core.ViewModels.PostDetailViewModels.PostV2;
using Eltaria.Mobile.Theme;
using MvvmCross.Presenters;
using Android.Text;
using Android.Content;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls
{
    /// <summary>
    /// Registers the class with Android under this Java name so it can be created by that name.
    /// </summary>
    [Register("renlaro.eltaria.mobile.droid.views.controls.CommentsBottomBarFragment")]
    public class CommentsBottomBarFragment :  BottomSheetFragmentBase<PostDetailV2CommentsActionsViewModel>
    {

		public override global::Android.Views.View OnCreateView(
			LayoutInflater inflater, global::Android.Views.ViewGroup container, Bundle savedInstanceState)
		{
			// The base call still runs for its side effects, but its view is discarded in favour
			// of the bound layout below.
			var ignore = base.OnCreateView(inflater, container, savedInstanceState);

			// BindingInflate attaches the layout's bindings to this fragment's ViewModel; with a
			// null parent the root's XML layout params are not resolved against the container.
			var view = this.BindingInflate(Resource.Layout.view_comment_bottom_bar, null);

			return view;
		}

        public override void OnViewCreated(Android.Views.View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
            // Runs after the base call so that View refers to the inflated layout.
            InitLayout();          
        }


        private void InitLayout()
        {
            if (View is null)
                return;

            var layout = View.FindViewById<ConstraintLayout>(Resource.Id.view_comment_bottom_bar_main);
            if (layout is not null)
                layout.SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());

            // All four action labels get the same normal style at size 15.
            ThemeHelper.FormatViewText(View.FindViewById<global::Android.Widget.TextView>(Resource.Id.edit_comment_text), TypefaceStyle.Normal, 15);

            ThemeHelper.FormatViewText(View.FindViewById<global::Android.Widget.TextView>(Resource.Id.delete_comment_text), TypefaceStyle.Normal, 15);

            ThemeHelper.FormatViewText(View.FindViewById<global::Android.Widget.TextView>(Resource.Id.report_comment_text), TypefaceStyle.Normal, 15);

            ThemeHelper.FormatViewText(View.FindViewById<global::Android.Widget.TextView>(Resource.Id.reply_comment_text), TypefaceStyle.Normal, 15);

            // Each icon is tinted with the theme foreground colour; ?. skips any icon missing from
            // the layout.
            View.FindViewById<global::Android.Widget.ImageView>(Resource.Id.edit_comment_icon)?.SetColorFilter(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());

            View.FindViewById<global::Android.Widget.ImageView>(Resource.Id.delete_comment_icon)?.SetColorFilter(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());

            View.FindViewById<global::Android.Widget.ImageView>(Resource.Id.report_comment_icon)?.SetColorFilter(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());

            View.FindViewById<global::Android.Widget.ImageView>(Resource.Id.reply_comment_icon)?.SetColorFilter(ThemeService.Instance.ViewsForegroundColor.ToAndroidColor());

            var availableCustomReactionView = View.FindViewById<AvailableCustomReactionView>(Resource.Id.available_custom_reaction_comment);

            if (availableCustomReactionView is not null)
            {
                // If ViewModel or its Comment is null, the picker receives null.
                availableCustomReactionView.InitValues(ViewModel?.Comment?.Reactions);
                // Removing before adding keeps the handler attached once if InitLayout runs again
                // on the same view.
                availableCustomReactionView.ReactionSelected -= OnReactionClicked;
                availableCustomReactionView.ReactionSelected += OnReactionClicked;
            }
        }


        public void OnReactionClicked(object sender, ReactionClickedArgs args)
        {
            if (args is null || args.Reactions is null || View is null)
                return;

            // The reaction type goes to the command on the clicked Reactions object, not to this
            // fragment's view model.
            args.Reactions.UpdateReactionCommand.Execute(args.ReactionType);

            var availableCustomReactionView = View.FindViewById<AvailableCustomReactionView>(Resource.Id.available_custom_reaction_comment); 
            // The picker re-reads selection from the Reactions object after the command has run.
            availableCustomReactionView?.InitSelectedState(args.Reactions);

            ViewModel.CancelCommand.Execute();

        }

        public override void OnCancel(IDialogInterface dialog)
        {
            // Back press or a touch outside the sheet ends up here.
            ViewModel.CancelCommand.Execute();
        }

    }   
}
