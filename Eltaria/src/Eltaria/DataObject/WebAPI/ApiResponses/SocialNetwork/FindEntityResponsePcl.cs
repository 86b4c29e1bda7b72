/*
 * Response type that returns a sequence of social network entity items, built on the shared
 * controller response base.
 */
namespace Eltaria.DataObject.WebAPI.ApiResponses.SocialNetwork {
    using System.Collections.Generic;
    using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
    using Eltaria.DataObject.Share.TargetAudience;

    public class FindEntityResponsePcl : ControllerResponsePcl {
        public FindEntityResponsePcl() { }
        public FindEntityResponsePcl(bool s) : base(s) { }
        public FindEntityResponsePcl(bool s, string m) : base(s, m) { }

        /// <summary>
        /// Typed as IEnumerable, so readers get no count or indexing without enumerating. It is
        /// null until assigned.
        /// </summary>
        public IEnumerable<SocialNetworkEntityItemSdo> Items { get; set; }
    }
}
