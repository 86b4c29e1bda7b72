/*
 * Contract for the platform's device security checks, app integrity and harmful apps, each
 * returning its own result type asynchronously.
 */
using Eltaria.Mobile.Core.Services.Security;
using System.Threading.Tasks;

namespace Eltaria.Mobile.Core.CrossPlugins.Security
{
    public interface ISecurityClient
    {
        Task<SecurityCheckAppIntegrity> CheckIntegrityAsync();

        Task<SecurityCheckHarmfulAppsValidation> CheckHarmfulAppsAsync();
    }
}
