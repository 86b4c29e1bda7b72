/*
 * Groups three channel content editor responses: the allowed post display types, a paged list of
 * content editors, and a single content editor.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Channel;
using Eltaria.DataObject.Channel.User;
using Eltaria.DataObject.Common;
using Eltaria.DataObject.Language;
using Eltaria.DataObject.Media;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.User;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Channel.ContentEditor
{
    /// <summary>
    /// Returns the post display types a content editor may use.
    /// </summary>
    public class ContentEditorAllowedDisplayTypesResponse : ControllerResponsePcl
    {
        public IEnumerable<PostDisplayTypeSdo> AllowedDisplayTypes { get; set; }
    }

    /// <summary>
    /// The paging details accompany the list, matching the shape of the other paged responses.
    /// </summary>
    public class ContentEditorListResponse : ControllerResponsePcl
    {
        public List<ChannelContentEditorSdo> PaginatedList { get; set; }
        public PagingItemSdo PagingInfos { get; set; }
    }

    /// <summary>
    /// Returns a single content editor on top of the base response.
    /// </summary>
    public class ContentEditorResponse : ControllerResponsePcl
    {
        public ChannelContentEditorSdo ContentEditor { get; set; }
    }
}
