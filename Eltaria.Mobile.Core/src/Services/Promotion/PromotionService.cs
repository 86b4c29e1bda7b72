using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Eltaria.DataObject.Promotion;
using Eltaria.DataObject.WebAPI.ApiResponses.Promotion;
using Eltaria.Mobile.Client.Clients;

namespace Eltaria.Mobile.Core.Services.Promotion
{
    /// <summary>
    /// The items the company promotes to the user, shown in the what's-up popup.
    /// </summary>
    public class PromotionService : ServiceBase
    {
        private static readonly object Instancelock = new object();
        private static PromotionService _instance;

        public static PromotionService Instance
        {
            get
            {
                if (_instance == null)
                    lock (Instancelock)
                    {
                        if (_instance == null)
                            _instance = new PromotionService();
                    }

                return _instance;
            }
        }

        /// <summary>
        /// Empty when there is nothing to promote or the call fails on the server's side.
        /// </summary>
        public async Task<IEnumerable<PromotionItemSdo>> GetPromotedItems(CancellationToken ct)
        {
            var response = await WebApiHttpClient.Instance.GetAsync<PromotionResponse>("/Promotions", ct);
            return response?.Success == true ? response.ItemsToDisplay ?? Enumerable.Empty<PromotionItemSdo>() : Enumerable.Empty<PromotionItemSdo>();
        }
    }
}
