/*
 * Shows a cancelable dialog bound to InvitationDetailViewModel with a title, a label and a list of
 * senders. OnCreateView logs the view through AppLogger, inflates the bound layout and makes the
 * window's decor background transparent. OnViewCreated themes the texts and container and sets a
 * StaticBindableRecyclerAdapter whose single binding set styles each sender name. OnResume
 * stretches the dialog window to full width while its height wraps the content.
 */
using Android.OS;
using Android.Views;
using Android.Widget;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;
using System.Collections.Generic;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.ViewModels.Invitations;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Dialogs.Invitations
{
	[MvxDialogFragmentPresentation(Cancelable = true)]
	public class InvitationDetailDialogFragment : MvxDialogFragment<InvitationDetailViewModel>
	{
		public override View OnCreateView(LayoutInflater inflater, ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);
			AppLogger.Instance.TrackView(this);

			var view = this.BindingInflate(Resource.Layout.InvitationDetailDialog, null);
			// With a transparent decor background, only the layout's own container, themed later
			// by FormatDialog, shows as the dialog's surface.
			Dialog.Window.DecorView.SetBackgroundResource(Android.Resource.Color.Transparent);

			return view;
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);

			if (view is null)
			{
				return;
			}

			// InitLayout reads View without null checks, so it runs only after the guard above.
			InitLayout();
		}

		private void InitLayout()
		{
			ThemeHelper.FormatDialogTitle(View.FindViewById<TextView>(Resource.Id.invitation_detail_dialog_title));
			ThemeHelper.FormatDialogText(View.FindViewById<TextView>(Resource.Id.invitation_detail_dialog_label), style: Android.Graphics.TypefaceStyle.Normal);
			View.FindViewById<MvxRecyclerView>(Resource.Id.invitation_detail_dialog_list).Adapter =
				new StaticBindableRecyclerAdapter(BindingContext as MvvmCross.Platforms.Android.Binding.BindingContext.IMvxAndroidBindingContext, GetStaticBindingSet());
			ThemeHelper.FormatDialog(View.FindViewById<AndroidX.ConstraintLayout.Widget.ConstraintLayout>(Resource.Id.invitation_detail_dialog_container));
		}

		private IDictionary<int, StaticBindingSet> GetStaticBindingSet()
		{
			var setList = new Dictionary<int, StaticBindingSet>();

			var bindingSet = new StaticBindingSet();
			// Sender names get the dialog text style with normal weight at size 13.
			bindingSet.Bind<TextView>(Resource.Id.invitation_detail_sender_name).Do(textView => ThemeHelper.FormatDialogText(textView, style: Android.Graphics.TypefaceStyle.Normal, size: 13));
			setList.Add(Resource.Layout.InvitationDetailSenderListItem, bindingSet);

			return setList;
		}

		/// <summary>
		/// Runs on every resume, so the size is set again each time the dialog returns to the
		/// foreground.
		/// </summary>
		public override void OnResume()
		{
			base.OnResume();

			var window = Dialog.Window;
			var alert = window.Attributes;
			alert.Width = ViewGroup.LayoutParams.MatchParent;
			alert.Height = ViewGroup.LayoutParams.WrapContent;
			// The attributes are read, changed and assigned back; the assignment is what makes the
			// window apply the new width and height.
			window.Attributes = alert;
		}
	}
}
