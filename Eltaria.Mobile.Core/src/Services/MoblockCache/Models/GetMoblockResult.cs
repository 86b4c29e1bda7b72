/*
 * Result of loading one cached moblock through its type handler.
 */
using Eltaria.DataObject.Moblock;

namespace Eltaria.Mobile.Core.Services.MoblockCache.Models;

public class GetMoblockResult
{
    public MoblockSdo Moblock { get; set; }
}
