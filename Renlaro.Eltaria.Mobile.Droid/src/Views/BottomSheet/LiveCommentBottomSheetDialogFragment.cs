/*
 * Shows a cancelable bottom-sheet dialog bound to LiveCommentActionSheetViewModel and opens it
 * fully expanded. OnCreateView inflates the bound layout and registers the fragment as the
 * dialog's show listener. When the dialog appears, OnShow switches the sheet's behaviour to
 * expanded. OnViewCreated colours the report text and the delete row from the shared theme
 * service.
 */
using Android.Content;
using Android.OS;
using Android.Views;
using Android.Widget;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Google.Android.Material.BottomSheet;
using MvvmCross.DroidX.Material;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels;
using Renlaro.Eltaria.Mobile.Droid.Helpers;

namespace Renlaro.Eltaria.Mobile.Droid.Views.BottomSheet
{
	[MvxDialogFragmentPresentation(Cancelable = true)]
	public class LiveCommentBottomSheetDialogFragment : MvxBottomSheetDialogFragment<LiveCommentActionSheetViewModel>, IDialogInterfaceOnShowListener
	{
		/// <summary>
		/// Runs once the dialog is shown, when its design_bottom_sheet container exists, so the
		/// behaviour can be looked up and set to expanded instead of collapsed.
		/// </summary>
		public void OnShow(IDialogInterface dialog)
		{
			BottomSheetDialog bottomSheetDialog = (BottomSheetDialog)dialog;
			FrameLayout bottomSheet = bottomSheetDialog.FindViewById<FrameLayout>(Resource.Id.design_bottom_sheet);
			BottomSheetBehavior behavior = BottomSheetBehavior.From(bottomSheet);
			behavior.State = BottomSheetBehavior.StateExpanded;
		}

		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);
			// The base result is discarded; the returned view is inflated through the binding
			// context so its bindings reach the view model.
			var view = this.BindingInflate(Resource.Layout.LiveCommentActionSheet, null);
			// Registering here is what makes OnShow run for this fragment's dialog.
			Dialog.SetOnShowListener(this);

			return view;
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);

			// With no view there is nothing to theme, and the lookups below would fail.
			if (view is null)
			{
				return;
			}

			var reportBtn = View.FindViewById<TextView>(Resource.Id.live_comment_action_sheet_report);

			ThemeHelper.FormatViewText(reportBtn);
			reportBtn.SetTextColor(ColorConverterExtension.ToAndroidColor(ThemeService.Instance.ButtonsTextColor));
			var deleteBackground = View.FindViewById<LinearLayout>(Resource.Id.live_comment_action_sheet_delete_background);
			deleteBackground.SetBackgroundColor(ColorConverterExtension.ToAndroidColor(ThemeService.Instance.ButtonsColor));
		}
	}
}
