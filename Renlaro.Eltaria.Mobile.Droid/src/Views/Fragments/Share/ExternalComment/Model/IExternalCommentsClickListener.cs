/*
 * Callbacks for an external comment item: a tap on its image and a long press on the comment, each
 * receiving the item's view model.
 */
using Eltaria.Mobile.Core.ViewModels.Share.ExternalComment;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Fragments.Share.ExternalComment.Model
{
    public interface IExternalCommentsClickListener
    {
        void OnImageClicked(ExternalCommentItemViewModel comment);

        void OnCommentLongClicked(ExternalCommentItemViewModel comment);
    }
}
