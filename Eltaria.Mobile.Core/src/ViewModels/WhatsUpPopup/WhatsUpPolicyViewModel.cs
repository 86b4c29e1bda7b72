/*
 * Shows a policy item in the WhatsUp popup with a type, title and content. Accepting it records
 * the acceptance for the current company and then removes the item through the RemoveCommand that
 * the popup injected.
 */
using MvvmCross.Commands;
using Eltaria.DataObject.Legal;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Core.Services.Preferences;

namespace Eltaria.Mobile.Core.ViewModels.WhatsUpPopup;

public class WhatsUpPolicyViewModel : WhatsUpItemViewModel
{
    private CguTypeSdo _cguType;

    private string _title;

    private string _content;


    public WhatsUpPolicyViewModel() : base(WhatsUpType.Policy)
    {
    }

    public CguTypeSdo CguType
    {
        get => _cguType;
        set
        {
            _cguType = value;
            RaisePropertyChanged(() => CguType);
        }
    }

    public string Title
    {
        get => _title;
        set
        {
            _title = value;
            RaisePropertyChanged(() => Title);
        }
    }

    public string Content
    {
        get => _content;
        set
        {
            _content = value;
            RaisePropertyChanged(() => Content);
        }
    }

    public IMvxAsyncCommand AcceptCommand => new MvxAsyncCommand(DoAccept);

    private Task DoAccept()
    {
        // Acceptance is only stored when a current company with an Id exists. Without one, the
        // item is still removed but nothing is recorded.
        if (EltariaApp.Instance.CurrentCompany?.Id != null)
        {
            PreferencesService.Instance.SetPolicyAcceptedForCop(EltariaApp.Instance.CurrentCompany.Id, CguType, true);
        }

        // RemoveCommand is set by WhatsUpPopupViewModel.SetItemsRemoveCommand, so this either
        // removes the item or closes the popup when it is the last one.
        return RemoveCommand.ExecuteAsync(this);
    }
}
