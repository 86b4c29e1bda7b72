/*
 * Request body listing user ids, a species id and a quantity to plant.
 */
using System;
using System.Collections.Generic;

namespace Renlaro.ZalreTix.WebAPI.Entities.PCL.ApiRequests.Forest
{
    public class PlantRequest
    {
        public List<Guid> UserIdList { get; set; }

        public Guid SpeciesId { get; set; }

        public int Quantity { get; set; }
    }
}
