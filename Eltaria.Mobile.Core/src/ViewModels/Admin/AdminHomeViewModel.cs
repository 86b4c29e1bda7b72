/*
 * Exposes the current company's name to an admin home screen, read again from the app singleton on
 * every access.
 */
using Eltaria.Mobile.Common;
using Eltaria.Mobile.Core.ViewModels.Base;

namespace Eltaria.Mobile.Core.ViewModels.Admin
{
    public class AdminHomeViewModel : BaseViewModel
    {
        #region Public properties

        public string CompanyName => EltariaApp.Instance.CurrentCompany.Name;

        #endregion
    }
}
