/*
 * Holds a pie chart's data as a list of slices, alongside string lists for the x and y labels,
 * series names and colors.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.User.Activity
{
    public class SocialActivityChartPie
    {
        public List<SocialActivitySlice> Data { get; set; }

        public List<string> LabelX { get; set; }

        public List<string> LabelY { get; set; }

        public List<string> Series { get; set; }

        public List<string> Color { get; set; }
    }
}
