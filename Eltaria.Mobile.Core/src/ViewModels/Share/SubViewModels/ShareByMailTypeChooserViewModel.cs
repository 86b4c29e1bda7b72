/*
 * Lets the user choose which link a mail share carries: the Eltaria view-post link or the
 * multishare URL. PrepareImpl stores the navigation parameter, which supplies the post id and
 * optional channel id, and each command then forwards the choice to
 * ShareService.Instance.ShareByMailAsync.
 */
namespace Eltaria.Mobile.Core.ViewModels.Share.SubViewModels;

using MvvmCross.Commands;
using Eltaria.DataObject.Share;
using Eltaria.Mobile.Core.Services.SocialActions;
using Eltaria.Mobile.Core.ViewModels.Base;
using System;
using System.Threading.Tasks;

public class ShareByMailTypeChooserViewModel : BaseViewModel<ShareByMailTypeChooserViewModel.Navigation>
{
    public override void ViewDestroy(bool viewFinishing = true)
    {
        // Shows the bottom navigation again before base teardown runs.
        this.IsBottomNavigationVisible(true);

        base.ViewDestroy(viewFinishing);
    }

    protected override void PrepareImpl(Navigation parameter)
    {
        Nav = parameter;
    }

    #region Commands

    /// <summary>
    /// Each read of these properties creates a new command instance.
    /// </summary>
    public IMvxAsyncCommand ChooseEltariaLinkCommand => new MvxAsyncCommand(DoChooseEltariaLinkCommand);
    public IMvxAsyncCommand ChooseExternalLinkCommand => new MvxAsyncCommand(DoChooseExternalLinkCommand);

    #endregion

    #region Properties

    public Navigation Nav { get; set; }

    #endregion

    #region Methods

    private Task DoChooseEltariaLinkCommand() => ShareByMail(ShareByMailLinkTypeSdo.ViewPost);

    private Task DoChooseExternalLinkCommand() => ShareByMail(ShareByMailLinkTypeSdo.MultishareUrl);

    private Task ShareByMail(ShareByMailLinkTypeSdo urlType)
    {
        // Relies on PrepareImpl having set Nav before either command runs.
        return ShareService.Instance.ShareByMailAsync(Nav.PostId, Nav.ChannelId, urlType);
    }

    #endregion

    public class Navigation
    {
        private Navigation()
        {
        }

        /// <summary>
        /// ChannelId may be null, and it is passed on unchanged to the mail share call.
        /// </summary>
        public Navigation(Guid postId, Guid? channelId)
        {
            this.PostId = postId;
            this.ChannelId = channelId;
        }

        public Guid PostId { get; set; }

        public Guid? ChannelId { get; set; }
    }
}
