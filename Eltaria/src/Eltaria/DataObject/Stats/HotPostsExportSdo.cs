/*
 * Flat row of one post's figures for export: four text fields for network, creator, title and
 * description, then integer counters for views, actions, reach, clicks, leads and two Twitter
 * reactions.
 */
namespace Eltaria.DataObject.Stats
{
    public class HotPostsExportSdo
    {
        public string Network { get; set; }
        public string Creator { get; set; }
        public string Title { get; set; }
        public string Description { get; set; }
        public int Views { get; set; }
        public int Internal_Actions { get; set; }
        public int Advocacy_Actions { get; set; }
        public int Reach { get; set; }
        public int External_Clicks { get; set; }
        public int Leads { get; set; }
        public int Twitter_Reactions_Likes { get; set; }
        public int Twitter_Reactions_Retweets { get; set; }
    }
}
