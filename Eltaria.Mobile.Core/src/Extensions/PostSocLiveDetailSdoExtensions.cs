/*
 * Builds a live header view model from live post details, and lets a missing detail object pass
 * through as null.
 */
using Eltaria.DataObject.Post.Live;
using Eltaria.Mobile.Common.Models.Live;
using Eltaria.Mobile.Common.Models.Share;
using Eltaria.Mobile.Core.Models.Post;
using Eltaria.Mobile.Core.ViewModels.Live;

namespace Eltaria.Mobile.Core.Extensions;

public static class PostSocLiveDetailSdoExtensions
{
    public static LiveHeaderViewModel? ToHeaderViewModel(this PostSocLiveDetailSdo? liveInfos)
    {
        // Null input yields null instead of a header, so callers must handle a missing header.
        if (liveInfos == null) return null;
        
        return new LiveHeaderViewModel(liveInfos);
    }
}
