/*
 * Receives Facebook SDK callbacks and, after a successful share, records the share, updates the
 * shared post, publishes a ShareDoneMessage and sends the registered RootActivity back to a chosen
 * view model. Callers set CurrentCode and CurrentViewModelType before sharing and use
 * RegisterActivity and UnregisterActivity to track the live activity. The post id comes from the
 * shared Facebook client rather than from the callback result.
 */
using Java.Lang;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.CrossPlugins;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Messenging.SocialActions;
using Eltaria.Mobile.Core.Services.Posts;
using Eltaria.Mobile.Core.ViewModels.Abstract;
using Xamarin.Facebook;
using Xamarin.Facebook.Share;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Services;
using Renlaro.Eltaria.Mobile.Droid.Views.Activities;
using Renlaro.Eltaria.Mobile.Droid.Views.Fragments;
using System;

namespace Renlaro.Eltaria.Mobile.Droid.Helpers
{
    public class FacebookCallbackManager : Java.Lang.Object, IFacebookCallback
    {
        public FacebookCallbackManager()
        {
            // One callback manager is created per instance and exposed for the SDK's result
            // routing.
            CallbackManager = CallbackManagerFactory.Create();
        }

        public RootActivity RootActivity { get; private set; }
        public ICallbackManager CallbackManager { get; set; }

        /// <summary>
        /// A cancelled share publishes nothing and navigates nowhere.
        /// </summary>
        public void OnCancel()
        {
        }

        public void OnError(FacebookException error)
        {
            // Only the message text is logged, not the exception object.
            AppLogger.Instance.TrackException("FacebookCallback " + error.Message);
        }

        async public void OnSuccess(Java.Lang.Object result)
        {
            // Only share results are handled; any other result type is ignored.
            if (result is SharerResult)
            {
                #region Share tracking

                // The tracking request pairs CurrentCode with the facebook network, so CurrentCode
                // must be set before the share starts.
                var shareLinkRequest = new global::Eltaria.Mobile.Core.Services.SocialActions.Models.StoreShareLinkSacRequest()
                {
                    ObjectToPost = new Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Share.StoreShareLinkSacRequestPcl()
                    {
                        Code = CurrentCode,
                        SocialNetwork = global::Eltaria.DataObject.SocialNetwork.SocialNetworkNameSdo.facebook
                    }
                };
                global::Eltaria.Mobile.Core.Services.SocialActions.ShareService.Instance.StoreShareLinkSac(shareLinkRequest);

                #endregion

                // The post is fetched by the Facebook client's PostId, with no cancellation.
                var currentPost = await PostService.Instance.GetByIdAsync(XService.Instance.FacebookClient.PostId, System.Threading.CancellationToken.None);

                // A missing post skips the update, but the ShareDoneMessage below is still
                // published.
                if (currentPost != null)
                {
                    // Met à jour la post pour refleter le partage.
                    currentPost.SetPostShareMode(global::Eltaria.DataObject.SocialNetwork.SocialNetworkNameSdo.facebook, null, global::Renlaro.ZalreTix.WebAPI.Entities.PCL.SocialActions.PostShareModePCL.NOW);
                    await global::Eltaria.Mobile.Core.Services.SocialActions.SocialActionUpdaterService.Instance
                        .UpdatePostAfterSocialActionAsync(currentPost);
                }

                // Envoit le message disant que le post a été partagé.
                EltariaMvxMessenger.Instance.Publish(new ShareDoneMessage(this)
                {
                    TargetNetworkType = global::Eltaria.DataObject.SocialNetwork.SocialNetworkNameSdo.facebook,
                    PostId = XService.Instance.FacebookClient.PostId,
                    ShareMode = Renlaro.ZalreTix.WebAPI.Entities.PCL.SocialActions.PostShareModePCL.ManuallySave,
                    ScheduleInfos = null
                });

                // The share can finish after the activity is gone, so navigation only runs while
                // it is alive and its Java handle is non-zero.
                if (RootActivity != null && !RootActivity.IsDestroyed && RootActivity.Handle != System.IntPtr.Zero)
                {
                    EltariaTools.Instance.FacebookCallbackManager.RootActivity.GoBackTo(
                       CurrentViewModelType
                    );
                }
            }
        }

        /// <summary>
        /// Must be called for the post-share navigation to happen at all.
        /// </summary>
        public void RegisterActivity(RootActivity activity)
        {
            RootActivity = activity;
        }

        /// <summary>
        /// Clearing the reference stops navigation to an activity that is leaving.
        /// </summary>
        public void UnregisterActivity()
        {
            RootActivity = null;
        }

        public string CurrentCode { get; set; }
        /// <summary>
        /// Passed to GoBackTo as the destination after a successful share.
        /// </summary>
        public System.Type CurrentViewModelType { get; set; }
    }
}
