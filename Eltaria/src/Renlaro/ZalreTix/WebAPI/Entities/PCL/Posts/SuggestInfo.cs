using Eltaria.DataObject.Company.PostSuggest;
using Eltaria.DataObject.Post.Suggest;
using System.Linq;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.Posts
{
    #region SuggestInfo
    /// <summary>
    /// Suggestion settings and state for a post.
    /// </summary>
    public class SuggestInfo
    {
        /// <summary>
        /// Success's company settings about suggestion 
        /// </summary>
        public CompanySuggestContentSdo Company { get; set; }

        /// <summary>
        /// If post has already been suggested
        /// </summary>
        /// <remarks>Due to a limitation on GUID, we cannot know if the post is suggested with no comment or not suggested, whiteout data, so if network is created, then post has been suggested</remarks>
        public bool IsPostAlreadySuggested
        {
            // Derived only from the presence of an entry, so a null SuggestionEntry means not
            // suggested.
            get
            {
                return SuggestionEntry != null;
            }
        }

        /// <summary>
        /// Suggestion's informations from database
        /// </summary>
        public SuggestionEntrySdo SuggestionEntry { get; set; }
    }
    #endregion
}
