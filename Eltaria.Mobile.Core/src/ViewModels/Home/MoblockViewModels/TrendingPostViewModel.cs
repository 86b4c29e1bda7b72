using System;
using Eltaria.DataObject.Post;

namespace Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels
{
    /// <summary>
    /// A post of a trending carousel: a post block the carousel's views (templates) can tell from
    /// the pinned posts and the wall's posts.
    /// </summary>
    public class TrendingPostViewModel : PostMoblockViewModel
    {
        public TrendingPostViewModel(EltariaPostSdo post, Guid? channelId, Type viewModelFromType)
            : base(post, channelId, viewModelFromType)
        {
        }
    }
}
