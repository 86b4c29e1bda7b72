/*
 * Shares a post as a web-page link to the WeChat timeline through its Android SDK. ShareOnMoments
 * builds a message with the title, the link and an optional 78 by 78 thumbnail, then sends it as a
 * request. It returns whether the SDK accepted that request.
 */
using System.Threading.Tasks;
using Com.Tencent.MM.Opensdk.Modelmsg;
using Com.Tencent.MM.Opensdk.Openapi;
using Eltaria.Mobile.Common.Configuration;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Models.Share;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.CrossPlugins.ExternalShare;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Renlaro.Eltaria.Mobile.Droid.Helpers;

namespace Renlaro.Eltaria.Mobile.Droid.CrossImplementations.ExternalShare
{
    public class WechatClient : IWechatClient
    {
        /// <summary>
        /// Scene value passed with the request; ShareOnMoments sends to this scene only.
        /// </summary>
        const int TimelineScene = 1;

        public Task<bool> IsInstalled()
        {
            // Checks whether the given app package is installed on the device.
            return Task.FromResult(AndroidService.Instance.Context.IsApplicationAvailable("com.tencent.mm"));
        }

        public async Task<bool> ShareOnMoments(PostSharePreview preview, string socFmUrl)
        {
            // An empty link returns false before anything is built or sent.
            if (string.IsNullOrEmpty(socFmUrl))
                return false;

            var message = await GetMessage(preview, socFmUrl);
            return await SendMessage(message, TimelineScene);
        }

        async Task<WXMediaMessage> GetMessage(PostSharePreview preview, string url)
        {
            var mediaObject = new WXWebpageObject
            {
                WebpageUrl = url
            };

            var message = new WXMediaMessage
            {
                Title = preview.Title,
                Description = string.Empty,
                TheMediaObject = mediaObject
            };

            if (preview.ImageUrl.IsNotNullOrWhiteSpace())
            {
                // Glide's Get blocks until the image loads, so the load runs on a pool thread and
                // the caller awaits it.
                await Task.Run(() =>
                {
                    var bitmap = (Android.Graphics.Bitmap)GlideHelper
                        .WithCurrentFragmentOrDefaultContext(AndroidService.Instance.Context)
                        .AsBitmap()
                        .Load(preview.ImageUrl)
                        .Apply(new Bumptech.Glide.Request.RequestOptions().Override(78, 78))
                        .Submit()
                        .Get();

                    message.SetThumbImage(bitmap);
                });
            }

            return message;
        }

        Task<bool> SendMessage(WXMediaMessage message, int scene)
        {
            try
            {
                var req = new SendMessageToWX.Req
                {
                    Transaction = BuildTransaction("webpage"),
                    Message = message,
                    Scene = scene,
                };

                // A new API object is created for each send using the app key. The result is
                // SendReq's return value, and any exception is logged and reported as false.
                var api = WXAPIFactory.CreateWXAPI(AndroidService.Instance.Context, ApiKeys.WechatKey, true);
                var requestResult = api.SendReq(req);

                return Task.FromResult(requestResult);
            }
            catch (System.Exception e)
            {
                AppLogger.Instance.TrackException(e);
                return Task.FromResult(false);
            }
        }

        string BuildTransaction(string type)
        {
            // Appends the local long time string to the type, for example "webpage" followed by
            // the current time; a null type gives the time alone.
            return type != null ? type + System.DateTime.Now.ToLongTimeString() : System.DateTime.Now.ToLongTimeString();
        }

    }
}
