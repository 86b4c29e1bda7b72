/*
 * Abstract base that opens the publishing screen for one social network.
 */
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.ViewModels.UserPublishing.DetailViewers
{
    abstract class UserPublishingDetailViewer
    {
        public abstract Task ShowPublishView();
    }
}
