/*
 * Defines four offboarding responses on the shared controller base: a confirmation result, one
 * process with the days left before a reminder, and two paged lists, one of processes and one of
 * user processes.
 */
using System.Collections.Generic;
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using Eltaria.DataObject.Common;
using Eltaria.DataObject.Offboarding;
using Eltaria.DataObject.Offboarding.Enums;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.Offboarding;

public class OffboardingConfirmationResponse: ControllerResponsePcl
{
    public OffboardingConfirmationResultSdo Result { get; set; }
}

public class OffboardingProcessDetailsResponse : ControllerResponsePcl
{
    public OffboardingProcessSdo Process { get; set; }
    
    public int DaysUntilReminder { get; set; }
}

public class OffboardingProcessListResponse : ControllerResponsePcl
{
    /// <summary>
    /// Starts as an empty list, so readers see no items rather than null when nothing is assigned.
    /// </summary>
    public IEnumerable<OffboardingProcessSdo> PaginatedList { get; set; } = new List<OffboardingProcessSdo>();
    /// <summary>
    /// The null! initializer only silences nullable warnings; the property stays null until paging
    /// details are assigned.
    /// </summary>
    public PagingItemSdo PagingInfos { get; set; } = null!;
}

public class OffboardingUserProcessListResponse : ControllerResponsePcl
{
    public IEnumerable<OffboardingUserProcessSdo> PaginatedList { get; set; } = new List<OffboardingUserProcessSdo>();
    public PagingItemSdo PagingInfos { get; set; } = null!;
}
