/*
 * Response for creating a managed live post, holding the new post's PotId alongside the base
 * controller result.
 */
using Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiResponses;
using System;

namespace Eltaria.DataObject.WebAPI.ApiResponses.Post.Live
{
    public class CreateManagedLiveResponseSdo : ControllerResponsePcl
    {
        //--------------------------------------------------------------------
        //-      Contructors
        //--------------------------------------------------------------------
        public CreateManagedLiveResponseSdo() : base() { }
        /// <summary>
        /// s and m are passed through to the base unchanged.
        /// </summary>
        public CreateManagedLiveResponseSdo(bool s) : base(s) { }
        public CreateManagedLiveResponseSdo(bool s, string m) : base(s, m) { }
        /// <summary>
        /// The success path passes true to the base and stores the id; the other constructors leave
        /// PotId as Guid.Empty.
        /// </summary>
        public CreateManagedLiveResponseSdo(Guid potId) : base(true)
        {
            PotId = potId;
        }

        //--------------------------------------------------------------------
        //-      properties
        //--------------------------------------------------------------------
        public Guid PotId { get; set; }
    }
}
