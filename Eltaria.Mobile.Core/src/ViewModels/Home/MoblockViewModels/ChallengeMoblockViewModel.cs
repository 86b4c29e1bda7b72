/*
 * Builds a challenge moblock view model from a moblock record. When given a ChallengeMoblockSdo,
 * it takes the title and challenge id from its ChallengeRank; any other record is logged and
 * leaves the defaults in place.
 */
using System;

using Eltaria.DataObject.Moblock;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Eltaria.Mobile.EmbeddedResources;


namespace Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;

public class ChallengeMoblockViewModel : MoblockViewModel
{
    #region Properties
    private Guid _challengeId;
    
    public Guid ChallengeId 
    { 
        get => _challengeId;
        set => SetProperty(ref _challengeId, value);
    }
    #endregion

    #region Constructors
    public ChallengeMoblockViewModel(MoblockSdo moblock) : base(MoblockViewModelType.Challenge)
    {
        // Any other moblock type logs an exception and returns, so Title stays unset and
        // ChallengeId stays Guid.Empty.
        if (moblock is not ChallengeMoblockSdo challengeMoblock)
        {
            AppLogger.Instance.TrackException($"{GetType().Name} uses {nameof(ChallengeMoblockSdo)}", null);
            return;
        }
            
        // An empty or whitespace challenge name falls back to the generic gamification title.
        Title = challengeMoblock.ChallengeRank.ChallengeName.IsNullOrWhiteSpace() ? Moblocks.TxtGamificationTitle : challengeMoblock.ChallengeRank.ChallengeName;
        ChallengeId = challengeMoblock.ChallengeRank.ChallengeId;
           
    }
    #endregion
}
