/*
 * Webhook formatter choices; Default is 0, which is also the value of an unset field, and
 * TwitterApiV1TweetObject is 3.
 */
namespace Eltaria.DataObject.Post.Webhook
{
    /// <summary>
    /// https://developer.twitter.com/en/docs/twitter-api/v1/tweets/filter-realtime/guides/basic-stream-parameters
    /// </summary>
    public enum PostWebHookFormatterSdo
    {
        Default,

        TwitterZapier,

        TwitterApiV2,

        TwitterApiV1TweetObject
    }
}
