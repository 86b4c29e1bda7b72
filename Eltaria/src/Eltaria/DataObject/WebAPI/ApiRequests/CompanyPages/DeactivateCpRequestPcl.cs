/*
 * Identifies by SoaId the Cp to deactivate.
 */
using System;
using System.ComponentModel.DataAnnotations;

namespace Eltaria.DataObject.WebAPI.ApiRequests.CompanyPages
{
    public class DeactivateCpRequestPcl
    {
        public Guid SoaId { get; set; }
    }
}
