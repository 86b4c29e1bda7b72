/*
 * Groups three moblock responses on the shared controller base: one returning configuration items,
 * one returning a single moblock, and one returning a list of moblocks.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Moblock;
using Eltaria.DataObject.Moblock.Config;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Moblock;

public class GetMoblockConfigResponse : ControllerResponsePcl
{
    public List<MoblockConfigSdo> MoblockConfigs { get; set; }
}

public class GetMoblockResponse : ControllerResponsePcl
{
    public MoblockSdo Moblock { get; set; }
}

public class ListMoblocksResponse : ControllerResponsePcl 
{
    public List<MoblockSdo> Moblocks { get; set; }
}
