using System;
using MvvmCross.ViewModels;
using Eltaria.DataObject.Post.Live;

namespace Eltaria.Mobile.Core.ViewModels.Live
{
    /// <summary>
    /// The banner of the company's live event above the home screen and the newsfeed: the live
    /// post's title, text and image, and the step the live is at, read from its dates and state.
    /// </summary>
    public class LiveHeaderViewModel : MvxNotifyPropertyChanged
    {
        public LiveHeaderViewModel(PostSocLiveDetailSdo liveDetail)
        {
            LiveDetail = liveDetail;
        }

        public PostSocLiveDetailSdo LiveDetail { get; }

        public Guid PostId => LiveDetail.PotId;

        public string Title => LiveDetail.Title;

        public string Text => LiveDetail.Text;

        public string Image => LiveDetail.Image;

        /// <summary>
        /// A live without its infos counts as ended, so no header is shown for it.
        /// </summary>
        public LiveEventStep LiveState => LiveDetail.LiveInfos?.LiveEventStep ?? LiveEventStep.Ended;
    }
}
