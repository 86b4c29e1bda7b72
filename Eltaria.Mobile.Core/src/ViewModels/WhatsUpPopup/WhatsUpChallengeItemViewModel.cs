/*
 * Backs one challenge entry in the What's Up list. LoadChallengeDetail fetches the challenge by
 * the inherited Id and fills the countdown, the detail and the display labels. Showing the detail
 * navigates to the challenge screen, logs each step, removes the entry through RemoveCommand and
 * marks the promotion Viewed. The later command removes the entry and moves the promotion status
 * according to the current Status. Id and RemoveCommand must be set by the owner before either
 * command runs.
 */
using MvvmCross.Commands;
using Eltaria.DataObject.Challenges;
using Eltaria.DataObject.Challenges.Enums;
using Eltaria.Mobile.Core.ViewModels.Challenges;
using Eltaria.Mobile.Core.Services.Challenges;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.WhatsUp;

namespace Eltaria.Mobile.Core.ViewModels.WhatsUpPopup;

public class WhatsUpChallengeItemViewModel : WhatsUpItemViewModel
{
    private string _challengeStateLabel;
    private string _laterButtonTitle;
    private ChallengePromotionStatusSdo _status;
    private ChallengeCountdownViewModel _countdownViewModel;
    private ChallengeDetailSdo _challengeDetail;
    private string _numberOfParticipantsLabel;
    private bool _shouldDisplayNumberOfParticipantsLabel;

    #region Commands

    /// <summary>
    /// Each read builds a new command; the second wraps an async void handler, so its awaited work
    /// continues after Execute returns.
    /// </summary>
    public IMvxAsyncCommand ShowChallengeDetailCommand => new MvxAsyncCommand(DoShowChallengeDetail);
    public IMvxCommand SetChallengeToLaterDisplayCommand => new MvxCommand(DoSetChallengeToLaterDisplay);

    #endregion

    #region Properties

    public string SeeAndJoinButtonLabel => EmbeddedResources.Challenges.TxtWhatsUpShowMoreButtonLabel;

    public string ChallengeStateLabel
    {
        get => _challengeStateLabel;
        set
        {
            _challengeStateLabel = value;
            RaisePropertyChanged(() => ChallengeStateLabel);
        }
    }
    
    public string LaterButtonTitle
    {
        get => _laterButtonTitle;
        set
        {
            _laterButtonTitle = value;
            RaisePropertyChanged(() => LaterButtonTitle);
        }
    }

    public ChallengePromotionStatusSdo Status
    {
        get => _status;
        set
        {
            _status = value;
            RaisePropertyChanged(() => Status);
        }
    }

    public ChallengeCountdownViewModel CountdownViewModel
    {
        get => _countdownViewModel;
        set
        {
            _countdownViewModel = value;
            RaisePropertyChanged(() => CountdownViewModel);
        }
    }

    public ChallengeDetailSdo ChallengeDetail
    {
        get => _challengeDetail;
        set
        {
            _challengeDetail = value;
            RaisePropertyChanged(() => ChallengeDetail);
        }
    }

    public string NumberOfParticipantsLabel
    {
        get => _numberOfParticipantsLabel;
        set
        {
            _numberOfParticipantsLabel = value;
            RaisePropertyChanged(() => NumberOfParticipantsLabel);
        }
    }

    public bool ShouldDisplayNumberOfParticipantsLabel
    {
        get => _shouldDisplayNumberOfParticipantsLabel;
        set
        {
            _shouldDisplayNumberOfParticipantsLabel = value;
            RaisePropertyChanged(() => ShouldDisplayNumberOfParticipantsLabel);
        }
    }
    #endregion

    public WhatsUpChallengeItemViewModel() : base(WhatsUpType.Challenge)
    {
    }

    #region Methods

    public async Task LoadChallengeDetail(bool forceRefresh = false)
    {
        try
        {
            IsLoading = true;

            // Chosen before the request so the button has text even if loading fails: Status None
            // shows the do-not-show label, and any other status shows the see-later label.
            LaterButtonTitle = Status == ChallengePromotionStatusSdo.None
                ? EmbeddedResources.Challenges.TxtWhatsUpDoNotShowButtonLabel
                : EmbeddedResources.Challenges.TxtWhatsUpSeeLaterButtonLabel;

            // forceRefresh is passed to the service unchanged; a null response or one with Success
            // false leaves the previous countdown, detail and labels in place.
            var response = await ChallengeService.Instance.GetDetail(Id, CancellationToken, forceRefresh);

            if (response is {Success: true})
            {
                CountdownViewModel = new ChallengeCountdownViewModel(response.Challenge);

                // Must be assigned before LoadLabels, which reads it.
                ChallengeDetail = response.Challenge;

                LoadLabels();
            }

            IsLoading = false;
        }
        catch (Exception e)
        {
            // Logs through the base handler, which also clears IsBusy; IsLoading is reset in
            // finally either way.
            ManageViewModelException(e);
        }
        finally
        {
            IsLoading = false;
        }
    }

    private void LoadLabels()
    {
        if (ChallengeDetail == null)
        {
            return;
        }

        #region NumberOfParticipantsLabel

        // Shown from 5 participants up. With 4 the label is flagged hidden and its old text stays;
        // with 12 it reads the count, a space, then the resource text.
        if (ChallengeDetail.ParticipantsNumber >= 5)
        {
            ShouldDisplayNumberOfParticipantsLabel = true;
            NumberOfParticipantsLabel =
                $"{ChallengeDetail.ParticipantsNumber} {EmbeddedResources.Challenges.TxtWhatsUpNumberOfParticipantsLabel}";
        }
        else
        {
            ShouldDisplayNumberOfParticipantsLabel = false;
        }

        #endregion

        #region ChallengeStateLabel

        // Only InProgress yields a label; any other state sets it to null.
        if (ChallengeDetail.State == ChallengeStateSdo.InProgress)
        {
            ChallengeStateLabel = EmbeddedResources.Challenges.TxtWhatsUpStateAvailableLabel;
        }
        else if (ChallengeDetail.State == ChallengeStateSdo.InProgress)
        {
            ChallengeStateLabel = EmbeddedResources.Challenges.TxtWhatsUpStateBegunLabel;
        }
        else
        {
            ChallengeStateLabel = null;
        }

        #endregion
    }

    #endregion

    #region Binding commands getters

    private async Task DoShowChallengeDetail()
    {
        // A unique entry is removed before navigating; any other entry is removed only after the
        // navigation call completes.
        if (IsUniqueItem)
        {
            await RemoveCommand.ExecuteAsync(this);
        }

        await NavigationService.Instance.Navigate<ChallengeDetailViewModel, ChallengeDetailViewModel.Navigation, NavigationResults.BoolResult>(
            new ChallengeDetailViewModel.Navigation
                { ChallengeId = Id, ShouldJoinChallenge = true });

        WhatsUpLogService.Instance.ProcessMessage(new WhatsUpLogMessage(WhatsUpLogType.Challenge,
            WhatsUpLogMessageType.UserWentToDetail, Id));

        if (!IsUniqueItem)
        {
            await RemoveCommand.ExecuteAsync(this);
        }

        //update status to viewed if needed
        await WhatsUpService.Instance.UpdateChallengePromotionStatus(Id, ChallengePromotionStatusSdo.Viewed,
            CancellationToken);

        WhatsUpLogService.Instance.ProcessMessage(new WhatsUpLogMessage(WhatsUpLogType.Challenge,
            WhatsUpLogMessageType.UserWentToDetailAndRegistered, Id));
    }

    /// <summary>
    /// Removes the entry first. Viewed then resets the promotion to None and logs a postponement,
    /// while every other status, None included, becomes NotInterested: None goes to NotInterested,
    /// and Viewed goes back to None.
    /// </summary>
    private async void DoSetChallengeToLaterDisplay()
    {
        await RemoveCommand.ExecuteAsync(this);

        if (Status == ChallengePromotionStatusSdo.Viewed)
        {
            await WhatsUpService.Instance.UpdateChallengePromotionStatus(Id, ChallengePromotionStatusSdo.None,
                CancellationToken);

            WhatsUpLogService.Instance.ProcessMessage(new WhatsUpLogMessage(WhatsUpLogType.Challenge,
                WhatsUpLogMessageType.UserPostponedDisplay, Id));
        }
        else
        {
            await WhatsUpService.Instance.UpdateChallengePromotionStatus(Id, ChallengePromotionStatusSdo.NotInterested,
                CancellationToken);

            WhatsUpLogService.Instance.ProcessMessage(new WhatsUpLogMessage(WhatsUpLogType.Challenge,
                WhatsUpLogMessageType.UserNotInterested, Id));
        }
    }
    #endregion
}
