using System;

namespace Eltaria.DataObject.Forest
{
    /// <summary>
    /// Trees planted for the user: the project, how many, the CO2 they offset and whether they were claimed.
    /// </summary>
    public class TreeSdo
    {
        public Guid Id { get; set; }
        public string Name { get; set; }
        public string Image { get; set; }
        public string ProjectName { get; set; }
        public string ProjectUrl { get; set; }
        public string CollectUrl { get; set; }
        public int Quantity { get; set; }
        public double CO2Tons { get; set; }
        public bool IsClaimed { get; set; }
        public DateTime CreationDate { get; set; }
    }
}
