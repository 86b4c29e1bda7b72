/*
 * Holds a connector configuration and validates it. The configuration pairs a provider with a
 * target feed id, an access token, filter rule criteria, content-type flags and an optional target
 * URL. IsValid delegates to IsValidConnectorConfig, which first requires a non-blank name and at
 * least one rule, then branches on Provider. RSS needs nothing more, and Google needs a non-empty
 * target URL. Every other provider goes through the private URL and feed-id checks, which ask the
 * provider's extension methods what kind of connector it is.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.SocialNetwork;
using Eltaria.DataObject.FilterRule;

namespace Eltaria.DataObject.Connector
{
    public class ConnectorConfigSdo : IValidModel
    {
        #region public properties

        public Guid Id { get; set; } = Guid.NewGuid();
        public Guid CompanyId { get; set; }
        public Guid CreatorId { get; set; }
        public string Name { get; set; }
        public string TargetFeedId { get; set; }
        public string AccessToken { get; set; }
        public SocialNetworkNameSdo Provider { get; set; }
        public List<FilterRuleCriteriaSdo> ConfigRulesCriterias { get; set; }

        /// <summary>
        /// Read from the list on each access, so it follows later additions and removals and has no
        /// setter.
        /// </summary>
        public int NbRules => ConfigRulesCriterias.Count;
        public bool IsWebTargeted { get; set; }

        public Guid ChannelId { get; set; }
        public bool OfficialContent { get; set; }
        public bool UGCContent { get; set; }
        public bool OtherContent { get; set; }
        public string TargetedUrl { get; set; }
        public bool TargetedUrlEmpty => string.IsNullOrEmpty(TargetedUrl);
        public bool IsRemoved { get; set; }
        public bool ShouldForceRestrictedChannels { get; set; }

        #endregion public properties

        #region IValidModel implementation

        public bool IsValid()
        {
            return IsValidConnectorConfig();
        }

        public bool IsValidConnectorConfig()
        {
            // Runs before any provider branch, so every provider needs a non-whitespace name and
            // at least one rule criterion.
            if (string.IsNullOrWhiteSpace(Name) || !ConfigRulesCriterias.Any())
            {
                return false;
            }

            if (Provider == SocialNetworkNameSdo.rss)
            {
                if (ConfigRulesCriterias.Count == 0)
                {
                    return false;
                }

                return true;
            }
            else if (Provider == SocialNetworkNameSdo.google)
            {
                // Google needs some TargetedUrl text, but unlike the default branch it need not be
                // a well-formed absolute URI.
                if (string.IsNullOrEmpty(Name))
                {
                    return false;
                }
                else if (string.IsNullOrEmpty(TargetedUrl))
                {
                    return false;
                }

                return true;
            }
            else
            {
                // The && operator short-circuits, so provider availability and the feed id are
                // checked only after the URL passes.
                return IsTargetUrlValid() && Provider.IsConnectorAvailable() && IsTargetFeedIdValid();
            }         
        }

        /// <summary>
        /// The first matching connector kind wins. For example, a group-id provider with "12345"
        /// passes, but with "abc" it fails.
        /// </summary>
        private bool IsTargetFeedIdValid()
        {
            if (Provider.IsWebhookConnector())
            {
                return Uri.IsWellFormedUriString(TargetFeedId, UriKind.Absolute);
            }
            else if (Provider.IsGroupIdConnector())
            {
                return long.TryParse(TargetFeedId, out var _);
            }
            else if (Provider.IsAccessTokenConnector())
            {
                return !string.IsNullOrWhiteSpace(AccessToken) && long.TryParse(TargetFeedId, out var _);
            }
            // Providers of none of these kinds accept any TargetFeedId, including null.
            return true;
        }

        private bool IsTargetUrlValid()
        {
            if (Provider.IsConnectorWithTargetUrl())
            {
                return Uri.IsWellFormedUriString(TargetedUrl, UriKind.Absolute);
            }

            return true;
        }

        #endregion IValidModel implementation
    }
}
