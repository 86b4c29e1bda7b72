/*
 * Parameters for listing leads: CopId is the only id that cannot be null, while PotId, UsrId,
 * SoaId and PostType may be left unset.
 */
using System;
using Eltaria.DataObject.Post;


namespace Eltaria.DataObject.WebAPI.ApiRequests.Leads
{
    public class ListLeadsRequest
    {
        public Guid CopId { get; set; }
        public Guid? PotId { get; set; }
        public Guid? UsrId { get; set; }
        public Guid? SoaId { get; set; }
        public PostSocTypeSdo? PostType { get; set; }
        public string Period { get; set; }
        /// <summary>
        /// Page and NbItemPerPage have no defaults or ranges, so a request that omits them arrives
        /// with both at zero.
        /// </summary>
        public int Page { get; set; }
        public int NbItemPerPage { get; set; }
        public bool IsDescending { get; set; }
    }
}
