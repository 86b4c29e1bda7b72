/*
 * Decides which webhook endpoint origins may be shared across companies, and carries the data for
 * one webhook call. The global origins are TwitterUserTweet and TwitterHashTag, and those two plus
 * the two console Twitter API origins are shareable.
 */
using System;

namespace Eltaria.DataObject.Post.Webhook
{
    public static class PostWebHookEndpointOriginSdoExtensions
    {
        public static bool IsGlobalWebhook(this PostWebHookEndpointOriginSdo o)
        {
            return o == PostWebHookEndpointOriginSdo.TwitterUserTweet || o == PostWebHookEndpointOriginSdo.TwitterHashTag;
        }

        public static bool CanBeUsedForOtherCompaniesValue(this PostWebHookEndpointOriginSdo o)
        {
            return IsGlobalWebhook(o)
                || o == PostWebHookEndpointOriginSdo.ConsoleTwitterApiV2
                || o == PostWebHookEndpointOriginSdo.ConsoleTwitterApiV1;
        }

        // can be used for other companies: is null || is not null && value is ...
        public static bool CanBeUsedForOtherCompanies(this PostWebHookEndpointOriginSdo? o)
        {
            // A missing origin counts as shareable: null gives true, TwitterHashTag gives true,
            // and any origin outside the four listed gives false.
            return !o.HasValue || (o.HasValue && CanBeUsedForOtherCompaniesValue(o.Value));
        }
    }

    public class WebhookContext
    {
        public WebhookContext() { }

        public Guid DemandId { get; set; }
        public Guid CopId { get; set; }
        public Guid SoaId { get; set; }
        public string PostPayload { get; set; }
        public PostWebHookFormatterSdo Formatter { get; set; }
        public PostWebHookEndpointOriginSdo EndpointOrigin { get; set; }
    }
}
