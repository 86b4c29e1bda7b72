/*
 * Webhook endpoint origins, valued by position from TwitterCompanySocialAccount 0 to
 * ConsoleTwitterApiV1 4.
 */
namespace Eltaria.DataObject.Post.Webhook
{
    public enum PostWebHookEndpointOriginSdo
    {
        TwitterCompanySocialAccount,

        TwitterUserTweet,

        TwitterHashTag,

        ConsoleTwitterApiV2,
        
        ConsoleTwitterApiV1,
    }
}
