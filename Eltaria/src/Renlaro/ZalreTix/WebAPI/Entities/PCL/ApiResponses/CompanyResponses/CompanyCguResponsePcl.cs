/*
 * Returns company policies; the constructor taking a policies object assigns its list reference
 * and marks the response successful.
 */
using System.Collections.Generic;
using Eltaria.DataObject.Legal;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses.CompanyResponses;

public class CompanyCguResponsePcl : ControllerResponsePcl
{
    public CompanyCguResponsePcl() {}

    public CompanyCguResponsePcl(PoliciesInfosSdo infos)
    {
        Policies = infos.Policies;
        Success = true;
    }

    public List<PoliciesItemInfosSdo> Policies { get; set; }
}
