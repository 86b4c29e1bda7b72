/*
 * Shows a sent invitation to a regular user. PrepareImpl stores the navigation parameter.
 * Initialize then copies the invitation's sending dates into Sendings and takes StatusLabel from
 * the invitation. Both steps run synchronously, so the task that Initialize returns is already
 * complete.
 */
using System.Collections.ObjectModel;
using System.Threading.Tasks;
using Eltaria.DataObject.Invitation;
using Eltaria.DataObject.Invitation.MailDates;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.Services.Resilience;
using Eltaria.Mobile.Core.ViewModels.Base;

namespace Eltaria.Mobile.Core.ViewModels.Invitations;

/// <summary>
/// A view of a sent invitation
/// </summary>
public class InvitationDetailViewModel : BaseViewModel<InvitationDetailViewModel.Navigation>
{
    #region Const

    #endregion

    #region Private Fields

    private ObservableCollection<InvitationMailSendingDateSdo> _sendings;
    private string _statusLabel;

    #endregion

    #region Commands

    #endregion

    #region Function Commands

    #endregion

    #region Properties

    public ObservableCollection<InvitationMailSendingDateSdo> Sendings
    {
        get => _sendings;
        set => SetProperty(ref _sendings, value);
    }

    public string StatusLabel
    {
        get => _statusLabel;
        set => SetProperty(ref _statusLabel, value);
    }

    #endregion

    #region Constructors

    public override Task Initialize()
    {
        return InitializeLogic();
    }

    #endregion


    #region Inherited Members

    /// <summary>
    /// Set by PrepareImpl; InitializeLogic dereferences it, so preparation must happen before
    /// Initialize.
    /// </summary>
    private Navigation _nav { get; set; }

    protected override void PrepareImpl(Navigation parameter)
    {
        _nav = parameter;
    }

    #endregion

    #region Init

    #endregion

    #region Commands Methods

    #endregion

    #region Private Methods

    /// <summary>
    /// Reads _nav.Invitation without a null check, so the navigation parameter must carry an
    /// invitation.
    /// </summary>
    private Task InitializeLogic()
    {
        Sendings = new ObservableCollection<InvitationMailSendingDateSdo>(_nav.Invitation.Sendings.Safe());
        StatusLabel = _nav.Invitation.GetStatusLabel();
        return Task.CompletedTask;
    }

    #endregion

    /// <summary>
    /// Carries the invitation to display together with its settings.
    /// </summary>
    public class Navigation
    {
        public Navigation(InvitationSdo invitation, InvitationSettingsSdo invitationSettings)
        {
            Invitation = invitation;
            InvitationSettings = invitationSettings;
        }

        public InvitationSdo Invitation { get; set; }
        public InvitationSettingsSdo InvitationSettings { get; set; }
    }
}
