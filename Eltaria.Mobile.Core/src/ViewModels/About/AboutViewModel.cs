/*
 * Loads the current company's policies for the about screen and keeps them in footer order; the
 * menu of tabs is shown only for two or more.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Eltaria.DataObject.Legal;
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Core.Extensions;
using Eltaria.Mobile.Core.Services.Companies;
using Eltaria.Mobile.Core.ViewModels.Access;
using Eltaria.Mobile.Core.ViewModels.Base;

namespace Eltaria.Mobile.Core.ViewModels.About
{
    /// <summary>
    /// The about screen: the company's policies, one tab each in footer order. The tabs show only
    /// when there is more than one policy.
    /// </summary>
    public class AboutViewModel : BaseViewModel
    {
        private IList<PolicyViewModel> _policies;

        public IList<PolicyViewModel> Policies
        {
            get => _policies;
            set
            {
                // ShouldDisplayMenu depends on Policies, so its change is raised with it.
                SetProperty(ref _policies, value);
                RaisePropertyChanged(() => ShouldDisplayMenu);
            }
        }

        /// <summary>
        /// Null Policies gives false, as does a single policy.
        /// </summary>
        public bool ShouldDisplayMenu => Policies?.Count > 1;

        public override async Task Initialize()
        {
            await base.Initialize();

            try
            {
                IsLoading = true;
                var policies = await CompanyService.Instance.GetPoliciesAsync(EltariaApp.Instance.CurrentCompany.Id, CancellationToken);
                // A null answer becomes an empty list, so Policies is never left null after a
                // successful load.
                Policies = (policies?.ToList() ?? new List<PoliciesItemInfosSdo>())
                    .ToViewModels().OrderBy(p => p.FooterOrder).ToList();
            }
            catch (Exception e)
            {
                ManageViewModelException(e);
            }
            finally
            {
                // Runs after an error too, so the loading indicator always stops.
                IsLoading = false;
            }
        }
    }
}
