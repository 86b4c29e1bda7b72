using System.Linq;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.Post.MyContent;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Messenging.ShareUgc;

namespace Eltaria.Mobile.Core.ViewModels.Ugc.MyContents
{
    /// <summary>
    /// A row of the user's own contents published on the platform, or still being sent.
    /// </summary>
    public class EltariaContentItemViewModel : MyContentItemViewModel
    {
        public EltariaContentItemViewModel(MyContentPostSdo myContentPost, MyContentsViewModel parent)
            : base(myContentPost, parent)
        {
        }

        /// <summary>
        /// A content still being sent shows its draft post, or an empty one, as being processed at
        /// its publication date.
        /// </summary>
        public EltariaContentItemViewModel(PublishUgcMessage message, MyContentsViewModel parent)
            : base(new MyContentPostSdo
            {
                Post = message.LinkDraftPost ?? new EltariaPostSdo(),
                State = PostSocStateSdo.processing,
                DisplayDate = message.PublicationDate,
            }, parent)
        {
            Message = message;
        }

        /// <summary>
        /// The content being sent, when the row stands for one.
        /// </summary>
        public PublishUgcMessage Message { get; }

        public PostSocSubtypeSdo? SubType => Post?.PostSocSubType;

        public bool HasMedias => Post?.RelatedMedias.Safe().Any() == true
                                 || Message?.Images.Safe().Any() == true
                                 || Message?.IsVideo == true;
    }
}
