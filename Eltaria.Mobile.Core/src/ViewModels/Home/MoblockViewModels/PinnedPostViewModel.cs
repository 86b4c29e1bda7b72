using System;
using Eltaria.DataObject.Post;

namespace Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels
{
    /// <summary>
    /// A post of the pinned-posts carousel: a post block marked as pinned, so the carousel's views
    /// (templates, tile tracking) can tell it from the wall's posts.
    /// </summary>
    public class PinnedPostViewModel : PostMoblockViewModel
    {
        public PinnedPostViewModel(EltariaPostSdo post, Guid? channelId, Type viewModelFromType)
            : base(post, channelId, viewModelFromType)
        {
            IsPinned = true;
        }
    }
}
