using System;
using System.Threading.Tasks;
using Renlaro.Eltaria.Mobile.Droid.Extensions;
using Eltaria.Mobile.Core.CrossPlugins.ExternalShare;

namespace Renlaro.Eltaria.Mobile.Droid.CrossImplementations.ExternalShare
{
    /// <summary>
    /// Xing has no share intent: its share page, given the link, opens in a custom tab.
    /// </summary>
    public class XingShareClient : IXingShareClient
    {
        const string XingShareUrl = "https://www.xing.com/spi/shares/new?url=";

        public Task Share(string url)
        {
            var activity = AndroidService.Instance.CurrentTopActivity?.Activity;
            if (activity != null && !string.IsNullOrWhiteSpace(url))
            {
                activity.OpenUrlCustomTab(XingShareUrl + Uri.EscapeDataString(url));
            }

            return Task.CompletedTask;
        }
    }
}
