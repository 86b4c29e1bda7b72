/*
 * Abstract contract for showing a moblock's detail as a bool task; subclasses return false for
 * moblocks they cannot handle.
 */
using System.Threading.Tasks;
using Eltaria.Mobile.Core.ViewModels.Home.MoblockViewModels;

#nullable enable

using System.Threading;

namespace Eltaria.Mobile.Core.ViewModels.Home.MoblockDetailViewers;

internal abstract class MoblockDetailViewer
{
    public abstract Task<bool> ShowDetail(MoblockViewModel moblockViewModel, CancellationToken ct);
}
