/*
 * Shows a themed list dialog bound to LikesPopOverViewModel. OnCreateView logs the view and
 * inflates the bound layout on a transparent window frame, OnViewCreated styles the container and
 * gives the rvLikes recycler a StaticBindableRecyclerAdapter, and OnResume sizes the window.
 * Unlike the pickers, the list keeps the background defined in its layout.
 */
using System;
using System.Collections.Generic;
using Android.OS;
using Android.Runtime;
using Android.Views;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.BindingContext;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views.Fragments;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.ViewModels;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Helpers.Adapters.StaticBindableAdapter;
using View = Android.Views.View;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Dialogs.Likes
{
	[MvxDialogFragmentPresentation(Cancelable = true)]
	[Register("renlaro.eltaria.mobile.droid.views.dialogs.likes.LikesDialogFragment")]
	public class LikesDialogFragment : MvxDialogFragment<LikesPopOverViewModel>
	{
		public LikesDialogFragment() { }

		protected LikesDialogFragment(IntPtr javaReference, JniHandleOwnership transfer) : base(javaReference, transfer) { }

		public override View OnCreateView(Android.Views.LayoutInflater inflater, Android.Views.ViewGroup container, Bundle savedInstanceState)
		{
			base.OnCreateView(inflater, container, savedInstanceState);

			AppLogger.Instance.TrackView(this);

			var view = this.BindingInflate(Resource.Layout.dialog_likes, null);
			// Clearing the decor background removes the default dialog frame, so only the layout's
			// styled container shows.
			Dialog.Window.DecorView.SetBackgroundResource(Android.Resource.Color.Transparent);

			return view;
		}

		public override void OnResume()
		{
			base.OnResume();

			// The window is sized on resume, after the dialog window is shown: it spans the full
			// screen width and takes the height of its content.
			var window = Dialog.Window;
			WindowManagerLayoutParams attributes = window.Attributes;
			attributes.Width = ViewGroup.LayoutParams.MatchParent;
			attributes.Height = ViewGroup.LayoutParams.WrapContent;
			window.Attributes = attributes;
		}

		public override void OnViewCreated(View view, Bundle savedInstanceState)
		{
			base.OnViewCreated(view, savedInstanceState);
			// A null view means there is no layout to style, so setup stops here.
			if (view == null) return;
			InitLayout();
		}

		private void InitLayout()
		{
			ThemeHelper.FormatDialog(View.FindViewById<AndroidX.ConstraintLayout.Widget.ConstraintLayout>(Resource.Id.dialogViewContainer));
			// Item rows bind against this fragment's binding context, and the adapter also takes
			// the layout-to-style map built below.
			View.FindViewById<MvvmCross.DroidX.RecyclerView.MvxRecyclerView>(Resource.Id.rvLikes).Adapter = new StaticBindableRecyclerAdapter(this.BindingContext as IMvxAndroidBindingContext, GetStaticBindingSet());
		}

		private IDictionary<int, StaticBindingSet> GetStaticBindingSet()
		{
			// There is one entry: rows from delegate_like_item restyle tvLikerId with the default
			// dialog text style.
			var allBindingSets = new Dictionary<int, StaticBindingSet>();
			var listAdminInvitationDetailBindingSet = new StaticBindingSet();
			listAdminInvitationDetailBindingSet.Bind<TextView>(Resource.Id.tvLikerId).Do(textView =>
			{
				ThemeHelper.FormatDialogText(textView);
			});
			allBindingSets.Add(Resource.Layout.delegate_like_item, listAdminInvitationDetailBindingSet);
			return allBindingSets;
		}
	}
}
