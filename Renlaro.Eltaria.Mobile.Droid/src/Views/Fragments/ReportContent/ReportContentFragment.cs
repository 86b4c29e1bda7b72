/*
 * Shows the report-content view model as a cancelable MvvmCross dialog. OnCreateView inflates the
 * bound layout and clears the dialog window's background. OnResume then stretches the window to
 * the full screen width and sizes its height to the content, on every resume.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.ViewModels.ReportContent;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.ReportContent
{
    [MvxDialogFragmentPresentation(Cancelable = true)]
    [Android.Runtime.Register("renlaro.eltaria.mobile.droid.views.fragments.reportcontent.ReportContentFragment")]

    public class ReportContentFragment : MvxDialogFragment<ReportContentViewModel>
    {
        public ReportContentFragment() { }
        /// <summary>
        /// Constructor used by the Xamarin.Android runtime when it wraps an existing Java instance
        /// of this fragment.
        /// </summary>
        protected ReportContentFragment(System.IntPtr javaReference, Android.Runtime.JniHandleOwnership transfer) : base(javaReference, transfer) { }
        public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
        {
            base.OnCreateView(inflater, container, savedInstanceState);
            AppLogger.Instance.TrackView(this);
            // Inflated with no parent, so the dialog's size comes from the window attributes set
            // in OnResume rather than from a container.
            var view = this.BindingInflate(Resource.Layout.fragment_report_content, null);
            // A transparent decor view lets the layout's own background show instead of the
            // default dialog frame.
            Dialog.Window.DecorView.SetBackgroundResource(global::Android.Resource.Color.Transparent);
            return view;
        }

        public override void OnResume()
        {
            base.OnResume();
            var attributes = Dialog.Window.Attributes;
            attributes.Width = ViewGroup.LayoutParams.MatchParent;
            attributes.Height = ViewGroup.LayoutParams.WrapContent;
        
            // Assigning the edited attributes back is what makes the window apply the new width
            // and height.
            Dialog.Window.Attributes = attributes;
        }
        public override void OnViewCreated(View view, Bundle savedInstanceState)
        {
            base.OnViewCreated(view, savedInstanceState);
        }
    }
}
