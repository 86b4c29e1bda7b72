/*
 * A recycler adapter for a carousel that adjusts view holders by their layout type. Carousel items
 * get a black web view and a chrome client that reports fullscreen changes back to this adapter,
 * which switches the activity between landscape and portrait. The two popup layouts receive theme
 * colours once, when the holder is created. Binding sets the data context, and for video
 * view-models it also attaches a web view client and a JavaScript interface. After binding, the
 * adapter raises the bound event.
 */
using System.Linq;
using Android.App;
using Android.Content;
using Android.Content.PM;
using Android.Content.Res;
using Android.Graphics;
using Android.Graphics.Drawables;
using Android.Runtime;
using Android.Util;
using Android.Views;
using Android.Webkit;
using Android.Widget;
using AndroidX.Core.Content;
using AndroidX.RecyclerView.Widget;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Views.Controls.VideoEnabledWebView;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Medias.VideoPlayer;
using MvvmCross.DroidX.RecyclerView;
using MvvmCross.DroidX.RecyclerView.Model;
using Eltaria.Mobile.Core.Services.Theme;
using Eltaria.Mobile.Core.ViewModels.Medias;
using AndroidVideoEnabledWebChromeClient = Renlaro.Eltaria.Mobile.Droid.Views.Controls.VideoEnabledWebView.VideoEnabledWebChromeClient;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls
{
	[Register("renlaro.eltaria.mobile.droid.views.controls.MvxCarouselRecyclerViewAdapter")]
	public class MvxCarouselRecyclerViewAdapter : MvxRecyclerAdapter, AndroidVideoEnabledWebChromeClient.IToggledFullscreenCallback
    {
		public override RecyclerView.ViewHolder OnCreateViewHolder(ViewGroup parent, int viewType)
		{
			// The view type is compared with layout resource ids because MvvmCross uses the item
			// template id as the view type.
			RecyclerView.ViewHolder result = base.OnCreateViewHolder(parent, viewType);

			if (viewType == Resource.Layout.item_carousel)
			{
				RelativeLayout nonVideoLayout = result.ItemView.FindViewById<RelativeLayout>(Resource.Id.nonVideoLayout);
				VideoEnabledWebView.VideoEnabledWebView webView = result.ItemView.FindViewById<VideoEnabledWebView.VideoEnabledWebView>(Resource.Id.ytubeWebView);
				RelativeLayout videoLayout = result.ItemView.FindViewById<RelativeLayout>(Resource.Id.videoLayout);

				webView.SetBackgroundColor(new Color(ContextCompat.GetColor(AndroidService.Instance.Context, Android.Resource.Color.Black)));

				// The chrome client receives this item's video and non-video layouts, and this
				// adapter becomes its fullscreen callback, so ToggledFullscreen is called from it.
				AndroidVideoEnabledWebChromeClient chromeClient = new AndroidVideoEnabledWebChromeClient(
					videoLayout,
					nonVideoLayout);

				chromeClient.SetOnToggledFullscreen(this);
				webView.SetWebChromeClient(chromeClient);

				return result;
			}

			if (viewType == Resource.Layout.item_post_whatsup_popup_challenge)
			{
				SetWhatsupPopupChallengeColors(result.ItemView);

				return result;
			}

			// Any other view type is returned with no changes.
			if (viewType == Resource.Layout.item_post_whatsup_popup_2025_98)
			{
				SetWhatsupPopupMustReadNotifColors(result.ItemView);

				return result;
			}

			return result;
		}

		/// <summary>
		/// Runs only when the holder is created, so a recycled holder keeps the colours applied at
		/// that time.
		/// </summary>
		private void SetWhatsupPopupChallengeColors(View itemView)
		{
			itemView.FindViewById<TextView>(Resource.Id.popupChallengeText).FormatViewTitleChallenge();
			itemView.FindViewById<TextView>(Resource.Id.popupPostDescText).FormatViewTitle();
			itemView.FindViewById<TextView>(Resource.Id.popupPostFullName).FormatViewText();
			itemView.FindViewById<TextView>(Resource.Id.popupPostTimestamp).FormatViewText();
			itemView.FindViewById<TextView>(Resource.Id.popupPostBottomText).FormatViewText();
			itemView.FindViewById<Button>(Resource.Id.accessChallengeButton).FormatViewButton();
			itemView.FindViewById<Button>(Resource.Id.rejectChallengeButton).FormatViewCancelButtonRounded();

			// The background resource is set first and its drawable is then cast to
			// GradientDrawable to fill it with the theme colour. The cast needs that drawable to
			// be a shape.
			itemView.SetBackgroundResource(Resource.Drawable.post_whatspup_popup);
			((GradientDrawable)itemView.Background).SetColor((int)ThemeService.Instance.ViewsBackgroundColor.ToAndroidColor());

			ImageView crossImageView = itemView.FindViewById<ImageView>(Resource.Id.popupWhatsUpCloseButton);
			// A single wildcard state set gives the close button a white tint in every state.
			crossImageView.BackgroundTintList = new ColorStateList(
				new[] { StateSet.WildCard.ToArray() },
				new[] { (int)Color.White });
		}

		private void SetWhatsupPopupMustReadNotifColors(View itemView)
		{
			itemView.FindViewById<TextView>(Resource.Id.popupChallengeText).FormatViewTitleWhatsup();
			itemView.FindViewById<Button>(Resource.Id.button_read).FormatViewButtonReadWhatsup();
			itemView.FindViewById<TextView>(Resource.Id.popupWhatsUpContentText).FormatViewWhatsupDescText();
			// In this layout the rounded background sits on the inner centre layout rather than
			// the whole item. It uses the popup background colour, and the close tint uses the
			// popup title colour.
			LinearLayout center = itemView.FindViewById<LinearLayout>(Resource.Id.layout_center);
			center.SetBackgroundResource(Resource.Drawable.post_whatspup_popup);
			((GradientDrawable)center.Background).SetColor((int)ThemeService.Instance.PopupBackgroundColor.ToAndroidColor());

			var crossImageView = itemView.FindViewById<ImageView>(Resource.Id.popupWhatsUpCloseButton);
			crossImageView.BackgroundTintList = new ColorStateList(
				new[] { StateSet.WildCard.ToArray() },
				new[] { (int)ThemeService.Instance.PopupTitleColor.ToAndroidColor() });
		}

		public override void OnBindViewHolder(RecyclerView.ViewHolder holder, int position)
		{
            IMvxRecyclerViewHolder typedHolder = (IMvxRecyclerViewHolder)holder;
			object dataContext = GetItem(position);
			// Items using the platform simple list layout get their text from the item's ToString;
			// other layouts rely on their bindings.
			if (typedHolder.Id == global::Android.Resource.Layout.SimpleListItem1)
				((TextView)holder.ItemView).Text = dataContext?.ToString();

			typedHolder.DataContext = dataContext;

			// Video view-models get a fresh web view client and JavaScript interface on every
			// bind, because a recycled holder may now show a different video.
			if (dataContext is EltariaMediaVideoViewModel video)
			{
				var webView = holder.ItemView.FindViewById<VideoEnabledWebView.VideoEnabledWebView>(Resource.Id.ytubeWebView);
				var nonVideoLayout = holder.ItemView.FindViewById<RelativeLayout>(Resource.Id.nonVideoLayout);
				// Only the second element of each player parameter is passed on. If
				// VideoPlayerParams is null, a null list is passed.
				webView.SetWebViewClient(new VideoPlayerWebViewClient(video.Provider, video.VideoInfos.VideoPlayerParams?.Select(p => p.Item2).ToList()));
				// Scripts in the page reach the interface under the name androidPublicInterface.
				webView.AddJavascriptInterface(new VideoPlayerJavascriptInterface(webView, nonVideoLayout, video.Provider), "androidPublicInterface");
			}

            // Removing the handlers before adding them keeps a rebound holder from firing each
            // click more than once.
            typedHolder.Click -= OnItemViewClick;
            typedHolder.LongClick -= OnItemViewLongClick;
            typedHolder.Click += OnItemViewClick;
            typedHolder.LongClick += OnItemViewLongClick;

			OnMvxViewHolderBound(new MvxViewHolderBoundEventArgs(position, dataContext, holder));
		}

		/// <summary>
		/// Fullscreen locks the top activity to landscape and leaving it locks portrait; without a
		/// current activity nothing happens.
		/// </summary>
		public void ToggledFullscreen(bool fullscreen)
		{
			var activity = AndroidService.Instance.CurrentTopActivity.Activity;
			if (activity == null)
				return;

			if (fullscreen)
				activity.RequestedOrientation = ScreenOrientation.Landscape;
			else
				activity.RequestedOrientation = ScreenOrientation.Portrait;
		}
    }
}
