using Eltaria.DataObject.WebAPI.ApiRequests.Media.LiveVideo;
using System;
using Eltaria.DataObject.Collaboration.Copy;


#if NETSTANDARD
namespace Eltaria.DataObject.Post.Live
{
    using Eltaria.DataObject.Media;
    using Eltaria.DataObject.WebAPI.ApiRequests.Media.LiveVideo;

    public class PostSocLiveDetailSdo
    {
        public PostSocLiveDetailSdo() { }

        public PostSocLiveDetailSdo(EltariaPostSdo item, bool canEditLiveState)
        {
            PotId = item.Id;
            Title = item.Title;
            Text = item.Text;
            Image = item.ContentImageUrl;
            LiveInfos = item.LiveInfos;
            CanEditLiveState = canEditLiveState;
            CanHaveComments = item.CanHaveComments;
        }

        public Guid PotId { get; set; }

        public string Title { get; set; }

        public string Text { get; set; }

        public string Image { get; set; }

        public bool CanEditLiveState { get; set; }

        public bool CanHaveComments { get; }

        /// <summary>
        /// Info du direct
        /// </summary>
        public PostSocLiveEventInfosSdo LiveInfos { get; set; }
    }
}
#endif
