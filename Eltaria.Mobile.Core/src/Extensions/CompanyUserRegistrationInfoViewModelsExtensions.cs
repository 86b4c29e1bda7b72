/*
 * Turns registration info view models into the values sent back as
 * CompanyUserRegistrationInfoValue and checks that each view model meets its top-level group's
 * minimum selection count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.Registration;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Core.ViewModels.Access;
using Eltaria.Mobile.Core.ViewModels.Pages;

namespace Eltaria.Mobile.Core.Extensions
{
    public static class CompanyUserRegistrationInfoViewModelsExtensions
    {
        public static List<CompanyUserRegistrationInfoValue> ToCompanyUserRegistrationInfoValues(this IEnumerable<CompanyUserRegistrationInfoViewModel> viewModels)
        {
            // Each view model yields its Id plus the Ids of its selected groups; a null
            // SelectedGroups throws here, because Safe() is not applied as it is in IsValid.
            return viewModels.Select(c => new CompanyUserRegistrationInfoValue
                                     { Id   = c.Id,
                                       Values = c.SelectedGroups.Select(g => g.Group.Id).ToList() }).ToList();
        }

        /// <summary>
        /// Checks every view model without stopping at the first failure and collects each failing
        /// TopLevelGroupName. It returns true with an empty list when all pass or the input is
        /// empty.
        /// </summary>
        public static bool AreValid(this IEnumerable<CompanyUserRegistrationInfoViewModel> viewModels, out List<String> notValidGroups)
        {
            var res = true;

            notValidGroups = new List<string>();
            foreach (var viewModel in viewModels)
            {
                if (!viewModel.IsValid())
                {
                    res = false;
                    notValidGroups.Add(viewModel.TopLevelGroupName);
                }
            }

            return res;
        }

        public static bool IsValid(this CompanyUserRegistrationInfoViewModel viewModel)
        {
            // A view model is valid when its selection count reaches MinValueCount: with a minimum
            // of 2, two selections pass and one fails.
            return viewModel.SelectedGroups.Safe().Count >= viewModel.TopLevelGroup.MinValueCount;
        }
    }
}
