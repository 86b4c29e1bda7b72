/*
 * Gathers What's Up items, meaning company policies not yet accepted and promoted challenges,
 * notifications and posts, and shows them in a popup. GetItems is deferred while a registration is
 * in progress: it sets a pending flag, and the IsRegisterInProgress setter reruns it when the flag
 * is turned off. With no popup showing, GetItems navigates to one and remembers the items. With a
 * popup showing, it publishes only the items whose Id is not yet displayed and adds them to the
 * remembered list. HasMustRead reflects whether the remembered items include mandatory ones.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Companies;
using Eltaria.DataObject.Legal;
using Eltaria.DataObject.Promotion;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Messenging;
using Eltaria.Mobile.Core.Services.Companies;
using Eltaria.Mobile.Core.Services.Navigation;
using Eltaria.Mobile.Core.Services.Preferences;
using Eltaria.Mobile.Core.Services.Promotion;
using Eltaria.Mobile.Core.Services.WhatsUp.Models;
using Eltaria.Mobile.Core.ViewModels.WhatsUpPopup;
using Eltaria.Mobile.Client.Clients;

namespace Eltaria.Mobile.Core.Services.WhatsUp;


public class WhatsUpService : ServiceBase
{
    static readonly object Instancelock = new();
    private static WhatsUpService _instance;
    
    /// <summary>
    /// Holds the items handed to the popup so far. GetItems compares fresh results against this
    /// list by Id and appends whatever it publishes.
    /// </summary>
    private List<WhatsUpItemViewModel> _currentlyDisplayedViewModels;
    
    /// <summary>
    /// Items count as equal when their Ids match. Two nulls are equal, and null hashes to 0 to stay
    /// consistent with that.
    /// </summary>
    private class WhatsUpEqualityComparer : IEqualityComparer<WhatsUpItemViewModel>
    {
        public bool Equals(WhatsUpItemViewModel? x, WhatsUpItemViewModel? y)
        {
            if(x == null && y == null)
            {
                return true;
            }

            if(x == null || y == null)
            {
                return false;
            }

            return x.Id.Equals(y.Id);
        }

        public int GetHashCode(WhatsUpItemViewModel obj)
        {
            if(obj == null)
            {
                return 0;
            }

            return obj.Id.GetHashCode();
        }
    }
    
    public bool IsDisplayingWhatsUpPopup { get; set; }
    public bool HasMustRead { get; set; }

    /// <summary>
    /// Set when GetItems is called during a registration, so the setter knows to run it afterwards.
    /// </summary>
    bool _shouldCheckItemsAfterRegister;
    bool _isRegisterInProgress;
    public bool IsRegisterInProgress
    {
        get => _isRegisterInProgress;
        set
        {
            _isRegisterInProgress = value;
            // Only a change to false with a request pending triggers a rerun, without a
            // cancellation token. GetItems is async void, so the setter does not wait for it.
            if (!_isRegisterInProgress && _shouldCheckItemsAfterRegister)
            {
                GetItems(CancellationToken.None);
            }
        }
    }

    public static WhatsUpService Instance
    {
        get
        {
            if (_instance == null)
            {
                lock (Instancelock)
                {
                    if (_instance == null)
                    {
                        _instance = new WhatsUpService();
                    }
                }
            }
            return _instance;
        }
    }

    /// <summary>
    /// Callers cannot await this method. Each source and the display step sit in separate try
    /// blocks, so a failure in one is logged and the others still run.
    /// </summary>
    public async void GetItems(CancellationToken ct)
    {
        if (IsRegisterInProgress)
        {
            _shouldCheckItemsAfterRegister = true;
            return;
        }

        // Clears the pending request so a later end of registration does not run GetItems again.
        _shouldCheckItemsAfterRegister = false;

        List<WhatsUpItemViewModel> viewModels = new();

        try
        {
            if (EltariaApp.Instance.CurrentCompany != null)
            {
                IEnumerable<PoliciesItemInfosSdo> mandatoryCopCgus = await CompanyService.Instance.GetPoliciesAsync(
                    EltariaApp.Instance.CurrentCompany.Id, ct);

                if (mandatoryCopCgus != null)
                {
                    // Policies are taken in FooterOrder. Only those not accepted for the current
                    // company and their CguType become items.
                    foreach (PoliciesItemInfosSdo policyInfo in mandatoryCopCgus.OrderBy(p => p.FooterOrder))
                    {
                        if (!PreferencesService.Instance.IsPolicyAcceptedForCop(EltariaApp.Instance.CurrentCompany.Id, policyInfo.CguType))
                        {
                            viewModels.Add(policyInfo.ToWhatsUpItemViewModel());
                        }
                    }
                }
            }
        }
        catch (Exception ex)
        {
            AppLogger.Instance.TrackException(ex);
        }

        try
        {
            IEnumerable<PromotionItemSdo> lastPromotedItems = await PromotionService.Instance.GetPromotedItems(ct);

            if (lastPromotedItems != null)
            {
                foreach (PromotionItemSdo promotionItemSdo in lastPromotedItems)
                {
                    // Only the three promotion subtypes are turned into items, and any other type
                    // is skipped. The challenge conversion is asynchronous.
                    if (promotionItemSdo is PromotionChallengeItemSdo promotionChallengeItemSdo)
                    {
                        viewModels.Add(await promotionChallengeItemSdo.ToWhatsUpItemViewModel());
                    }
                    else if (promotionItemSdo is PromotionNotificationItemSdo promotionNotificationItemSdo)
                    {
                        viewModels.Add(promotionNotificationItemSdo.ToWhatsUpItemViewModel());
                    }
                    else if (promotionItemSdo is PromotionPostItemSdo promotionPostItemSdo)
                    {
                        viewModels.Add(promotionPostItemSdo.ToWhatsUpItemViewModel());
                    }
                }
            }
        }
        catch (Exception ex)
        {
            AppLogger.Instance.TrackException(ex);
        }

        try
        {
            if (IsDisplayingWhatsUpPopup)
            {
                WhatsUpEqualityComparer whatsUpEqualityComparer = new();

                List<WhatsUpItemViewModel> whatsUpItemViewModels = new List<WhatsUpItemViewModel>();

                if (_currentlyDisplayedViewModels != null)
                {
                    // Except drops items already displayed and also removes repeated Ids. For
                    // example, if {A,B} are displayed and {B,C} are fetched, only {C} is
                    // published, and the displayed list becomes {A,B,C}.
                    whatsUpItemViewModels = viewModels.Except(_currentlyDisplayedViewModels, whatsUpEqualityComparer)?.ToList();
                }
                else
                {
                    whatsUpItemViewModels = viewModels;
                }

                if(!whatsUpItemViewModels.Any())
                {
                    // When nothing is new, the method returns here and leaves HasMustRead
                    // unchanged.
                    return;
                }
            
                var whatsUpUpdateMessage = new WhatsUpUpdateMessage(this, whatsUpItemViewModels);
                EltariaMvxMessenger.Instance.Publish(whatsUpUpdateMessage);
                
                if(_currentlyDisplayedViewModels != null)
                {
                    _currentlyDisplayedViewModels.AddRange(whatsUpItemViewModels);
                }
                else
                {
                    _currentlyDisplayedViewModels = new List<WhatsUpItemViewModel>(whatsUpItemViewModels);
                }
            }
            else if (viewModels.Any())
            {
                // The flag is set before navigation is awaited, so a GetItems call made in the
                // meantime takes the update branch and does not open a second popup.
                IsDisplayingWhatsUpPopup = true;

                // Stores the list object itself rather than a copy, so later AddRange calls change
                // this same list, which is also given to the navigation payload.
                _currentlyDisplayedViewModels = viewModels;
                
                await NavigationService.Instance.Navigate<WhatsUpPopupViewModel, WhatsUpPopupViewModel.Navigation>(new WhatsUpPopupViewModel.Navigation(viewModels));
            }

            // Computed over all remembered items. A single MandatoryNotification or MandatoryPost
            // item makes it true.
            HasMustRead = _currentlyDisplayedViewModels != null && _currentlyDisplayedViewModels.Any(w => w.Type is WhatsUpType.MandatoryNotification or WhatsUpType.MandatoryPost);
        }
        catch (Exception ex)
        {
            AppLogger.Instance.TrackException(ex);
        }
    }
    
    public async Task<ControllerResponsePcl> UpdateChallengePromotionStatus(Guid challengeId, DataObject.Challenges.Enums.ChallengePromotionStatusSdo status, CancellationToken ct)
    {
        try
        {
            // Errors are logged and null is returned, so callers must handle a null response.
            return await WebApiHttpClient.Instance.PostAsync<ControllerResponsePcl>("/Promotion/UpdatePromotionStatus",
                new PromotionStatusRequest() { ChallengeId = challengeId, Status = status });
        }
        catch (Exception ex)
        {
            AppLogger.Instance.TrackException(ex);
            return null;
        }
    }
}
