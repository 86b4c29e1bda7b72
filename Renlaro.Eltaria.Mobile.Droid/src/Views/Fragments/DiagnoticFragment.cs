/*
 * Builds the diagnostic screen for DiagnosticViewModel inside the root activity's content frame.
 * OnCreateView inflates fragment_diagnostic with the MvvmCross binding inflater. It then applies
 * theme colors, fonts and texts to the debug text, the start button, the label and the image
 * beside the button, and sets the action bar title.
 */
using Android.Locations;
using Android.OS;
using Android.Text.Method;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Java.Interop;
using MvvmCross.Platforms.Android.Views.Fragments;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Diagnostic;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Eltaria.Mobile.EmbeddedResources;
using Xamarin.Essentials;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using Eltaria.Mobile.Core.ViewModels.Root;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using Eltaria.Mobile.Common.Services;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments
{
    [MvxFragmentPresentation(typeof(RootViewModel), Resource.Id.content_frame, true, 2130772005,
	 											2130771969,
		2130771968,
		2130772013)]
    public class DiagnoticFragment : MvxFragment<DiagnosticViewModel>
	{
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
			AppLogger.Instance.TrackView(this);
			// The view returned by the base call is discarded; the fragment displays the view
			// inflated below instead.
			base.OnCreateView(inflater, container, savedInstanceState);

			// With a null parent, nothing is attached here; the returned view is what gets placed
			// in the fragment container.
			View view = this.BindingInflate(Resource.Layout.fragment_diagnostic, null);
			view.SetBackgroundColor(ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());

			TextView textViewDebug = view.FindViewById<TextView>(Resource.Id.textViewDebug);
			ThemeHelper.FormatViewText(textViewDebug, Android.Graphics.TypefaceStyle.Normal, 13f);

			// ScrollingMovementMethod lets long debug output scroll inside the TextView itself.
			textViewDebug.MovementMethod = new ScrollingMovementMethod();

			Button startButton = view.FindViewById<Button>(Resource.Id.buttonStart);
			ThemeHelper.FormatViewText(startButton, Android.Graphics.TypefaceStyle.Normal, 15f);

			startButton.Text = Diagnostic.StartButton;
			startButton.SetTextColor(ThemeService.Instance.ButtonsTextColor.ToAndroidColor());
			startButton.SetBackgroundColor(ThemeService.Instance.ButtonsColor.ToAndroidColor());

			TextView textViewLabel = view.FindViewById<TextView>(Resource.Id.textViewLabel);
			ThemeHelper.FormatViewText(textViewLabel, Android.Graphics.TypefaceStyle.Normal, 15f);

			ImageView progressBar = view.FindViewById<ImageView>(Resource.Id.buttonStartImage);
			// The image beside the start button is tinted with the same button color as the button
			// background.
			progressBar.SetColorFilter(ThemeService.Instance.ButtonsColor.ToAndroidColor());

			((RootActivity)Activity).SetSupportActionBarTitle(Diagnostic.ViewTitle);
			// The title was set through a RootActivity cast just above, so hosting this fragment
			// in any other activity throws before the view is returned.
			return view;
        }
    }
}
