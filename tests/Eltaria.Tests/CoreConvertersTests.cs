/*
 * Checks two shared Core rules that the views rely on. Converting HTML to plain text strips tags,
 * decodes entities, and shortens the text only when a positive length is given. A pinned block
 * turns its first twenty posts into pinned carousel items and passes the posts beyond them on to
 * the wall.
 */
using Eltaria.DataObject.Moblock;
using Eltaria.DataObject.Post;
using Eltaria.Mobile.Core.Converters;
using Eltaria.Mobile.Core.ViewModels.Home;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;
using Xunit;

namespace Eltaria.Tests
{
    /// <summary>
    /// Core's shared rules behind the app's views: the wall's plain text and the pinned
    /// carousel's items.
    /// </summary>
    [Collection("WebApiRoot")]
    public class CoreConvertersTests
    {
        [Fact]
        public void TextPlain_StripsTagsAndEntities_AndCutsOnlyWhenALengthIsGiven()
        {
            const string html = "<p>Caf&eacute;&nbsp;<b>news</b> &amp; more</p>";

            // Tags are dropped and entities decoded (&eacute; to é, &nbsp; to a space, &amp; to
            // &). A length of 0 leaves the text whole.
            Assert.Equal("Café news & more", TextPlainConverter.Convert(html, 0));
            // A length of 4 keeps "Café" and marks the cut with "...". Null input gives an empty
            // string.
            Assert.Equal("Café...", TextPlainConverter.Convert(html, 4));
            Assert.Equal(string.Empty, TextPlainConverter.Convert(null, 320));
        }

        [Fact]
        public void PinnedBlock_ShowsItsFirst20PostsAsPinnedCarouselItems_TitledByTheirPost()
        {
            ViewModelHost.Start();
            var posts = Enumerable.Range(1, 21).Select(i => new EltariaPostSdo { Id = Guid.NewGuid(), Title = "Post " + i }).ToList();

            // The block gets 21 pinned posts, one more than the carousel takes.
            var block = new PostMoblockViewModel(new PinnedMoblockSdo { Posts = posts }, null, typeof(HomeViewModel));

            Assert.Equal(20, block.Posts.Count);
            Assert.All(block.Posts, p => Assert.True(p is PinnedPostViewModel { IsPinned: true }));
            Assert.Equal("Post 1", ((IPostCarouselViewModel)block.Posts[0]).Title);
            // The one post beyond twenty, 21 − 20 = 1, is passed to the wall as an ordinary post,
            // not as a pinned item.
            Assert.IsNotType<PinnedPostViewModel>(Assert.Single(block.PinnedPostsToTransferToWall));
        }
    }
}
