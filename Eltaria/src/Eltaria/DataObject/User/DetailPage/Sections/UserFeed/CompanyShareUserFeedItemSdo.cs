/*
 * Feed item for a company page share to a target network; grouped shares are counted by distinct
 * network.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Eltaria.DataObject.JsonConverters.User;
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.DataObject.User.DetailPage.Sections.UserFeed
{
    [JsonConverter(typeof(UserFeedItemConverter))]
    public class CompanyShareUserFeedItemSdo : PostUserFeedItemSdo
    {
        public SocialNetworkNameSdo TargetNetwork { get; set; }

        public override int AggregateCount(IList<UserFeedItemSdo> userFeedItems)
        {
            // Every same-type item must be this class or the cast throws. Networks other than this
            // item's are counted once each, plus one for this item. This item on X with others on
            // Y, Y, X gives 2.
            int numberOfItems = userFeedItems.Where(i => i.Type == this.Type).Select(i => (CompanyShareUserFeedItemSdo)i).Where(shi =>
            {
                return shi.TargetNetwork != this.TargetNetwork;
            }).Select(shi => shi.TargetNetwork).Distinct().Count();

            return numberOfItems + 1;
        }
    }
}
