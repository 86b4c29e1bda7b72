/*
 * Holds a forest's totals as settable properties: trees, CO2 tons, distinct species and planters.
 */
namespace Eltaria.DataObject.Forest
{
    /// <summary>
    /// Figures of a forest.
    /// </summary>
    public class ForestStatsSdo
    {
        public int TreesPlanted { get; set; }
        public double CO2Tons { get; set; }
        public int DistinctSpeciesPlanted { get; set; }
        public int PlanterCount { get; set; }
    }
}
