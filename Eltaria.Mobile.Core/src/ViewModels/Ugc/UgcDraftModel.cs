using System.Collections.Generic;
using Eltaria.DataObject.Channel;
using Eltaria.DataObject.ChannelCategory;
using Eltaria.DataObject.Language;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Core.Controls.MentionBox;

namespace Eltaria.Mobile.Core.ViewModels.Ugc
{
    /// <summary>
    /// Content being written, kept so the writing screens can be left and resumed: its text, its
    /// link, its mentions and where it will be published. Post is set when the content starts from
    /// an existing post.
    /// </summary>
    public class UgcDraftModel
    {
        public string Title { get; set; }

        public string Content { get; set; }

        public string Url { get; set; }

        public string ImageUrl { get; set; }

        public IList<UserMention> UserMentions { get; set; }

        public LanguageSdo VideoLanguage { get; set; }

        public bool IsShareAllowed { get; set; }

        public IList<CategoryLightSdo> SelectedCategories { get; set; }

        public IList<ChannelSdo> SelectedChannels { get; set; }

        public EltariaPostSdo Post { get; set; }
    }
}
