/*
 * Controller response exposing the promotion items to display as an enumerable sequence.
 */
using System.Collections.Generic;

using Eltaria.DataObject.Promotion;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Promotion
{
    public class PromotionResponse : ControllerResponsePcl
    {
        public IEnumerable<PromotionItemSdo> ItemsToDisplay { get; set; }
    }
}
