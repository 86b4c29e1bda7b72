using System;

namespace Eltaria.DataObject.Forest
{
    /// <summary>
    /// A user who planted trees, with how many and the CO2 they offset.
    /// </summary>
    public class PlanterSdo
    {
        public Guid UserId { get; set; }
        public string UserFullname { get; set; }
        public int Quantity { get; set; }
        public double CO2Tons { get; set; }
    }
}
