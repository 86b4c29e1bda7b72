/*
 * Maps match data objects to match prognosis view models, giving every match the same competition
 * id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.Competition;
using Eltaria.Mobile.Core.ViewModels.Competition.SubViewModels;

namespace Eltaria.Mobile.Core.Extensions;

public static class PostSocMatchSdoExtensions
{
    public static IEnumerable<MatchPrognosisViewModel> ToMatchPrognosisViewModels(this IEnumerable<PostSocMatchSdo> matches, Guid competitionId)
    {
        // Each match goes through the single-match overload below, and ToList builds the whole
        // list eagerly.
        return matches.Select(m => m.ToMatchPrognosisViewModels(competitionId)).ToList();
    }

    public static MatchPrognosisViewModel ToMatchPrognosisViewModels(this PostSocMatchSdo match, Guid competitionId)
    {
        return new MatchPrognosisViewModel(match, competitionId);
    }
}
