/*
 * Opens the Facebook share dialog for a link on the current top activity. Before the dialog is
 * shown, it stores the post id, code and source view model type on the shared Facebook callback
 * manager, which receives the dialog's outcome. Any exception is logged and swallowed.
 */
using System;
using Android.Net;
using Eltaria.Mobile.Core.Services.Notifications;
using Xamarin.Facebook.Share.Model;
using Xamarin.Facebook.Share.Widget;
using Eltaria.Mobile.Common.Models.ToastMessaging;
using Eltaria.Mobile.Core.CrossPlugins.ExternalShare;
using Eltaria.Mobile.EmbeddedResources;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;
using Renlaro.Eltaria.Mobile.Droid.Services;
using Eltaria.Mobile.Common.Services;

namespace Renlaro.Eltaria.Mobile.Droid.CrossImplementations.Facebook
{
	[Android.Runtime.Register("renlaro.eltaria.mobile.droid.crossimplementations.facebook.FacebookClient")]
	public class FacebookClient : IFacebookClient
	{
		public Guid PostId {get; set;}

		public bool IsInstalled()
		{
			return AndroidService.Instance.Context.IsApplicationAvailable("com.facebook.katana");
		}

		public void ShareLink(string url, Guid postId, string code, Type viewModelFromType)
		{
			if(string.IsNullOrEmpty(url))
				return;

			try
			{
				var activity = AndroidService.Instance.CurrentTopActivity.Activity;

				// If the Facebook app is not installed, a toast is sent, and execution still
				// continues toward the dialog.
				if (!activity.IsApplicationAvailable("com.facebook.katana"))
				{
					ToastMessagingService.Instance.SendToast(this, ToastMessageType.Success,
						global::Eltaria.Mobile.EmbeddedResources.Strings.Share.TxtNeedsInstallFacebookLabel);
				}

				this.PostId = postId;

				var content = ((ShareLinkContent.Builder) new ShareLinkContent.Builder()
					.SetContentUrl(Android.Net.Uri.Parse(url)))
					.Build();

				if (activity == null)
					return;
				
				var shareDialog = new ShareDialog(activity) {ShouldFailOnDataError = true};
				
				// These values are set before RegisterCallback and Show, so the callback manager
				// already holds them when the dialog reports back.
				EltariaTools.Instance.FacebookCallbackManager.CurrentCode = code;
				EltariaTools.Instance.FacebookCallbackManager.CurrentViewModelType = viewModelFromType;

				shareDialog.RegisterCallback(EltariaTools.Instance.FacebookCallbackManager.CallbackManager, EltariaTools.Instance.FacebookCallbackManager);
				shareDialog.Show(content);
			}
			catch (Exception exc)
			{
				AppLogger.Instance.TrackException(exc);
			}
		}
	}
}
