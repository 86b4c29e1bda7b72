/*
 * Feed item for sharing a post to a social account, identified by network and account key. Grouped
 * shares are counted by network.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;
using Eltaria.DataObject.JsonConverters.User;
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.DataObject.User.DetailPage.Sections.UserFeed
{
    [JsonConverter(typeof(UserFeedItemConverter))]
    public class ShareUserFeedItemSdo : PostUserFeedItemSdo
    {
        public string TargetAccountKey { get; set; }

        public SocialNetworkNameSdo TargetNetwork { get; set; }

        public override int AggregateCount(IList<UserFeedItemSdo> userFeedItems)
        {
            // Every same-type item must be this class or the cast throws. Items differing in
            // network or account key are kept, their distinct networks counted, and one is added.
            // This item on (X, k1), others (X, k2), (X, k1), (Y, k3): two kept, networks X and Y,
            // result 3.
            var numberOfItems = userFeedItems
                .Where(i => i.Type == this.Type)
                .Select(i => (ShareUserFeedItemSdo)i)
                .Where(shi =>
                {
                    return shi.TargetNetwork != this.TargetNetwork || shi.TargetAccountKey != this.TargetAccountKey;
                })
                .Select(shi => shi.TargetNetwork)
                .Distinct()
                .Count();

            return numberOfItems + 1;
        }
    }
}
