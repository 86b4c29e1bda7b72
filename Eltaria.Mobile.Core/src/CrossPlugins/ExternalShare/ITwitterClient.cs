/*
 * Asynchronous contract for retweeting or liking a tweet by its id and for sharing a link on
 * Twitter.
 */
using System.Threading.Tasks;
using Eltaria.Mobile.Core.ViewModels.ExternalShare;

namespace Eltaria.Mobile.Core.CrossPlugins.ExternalShare
{
    public interface ITwitterClient
    {      
        Task Retweet(string tweetId);

        Task LikeTweet(string tweetId);

        Task ShareLinkTwitter(string url);
    }
}
