/*
 * Holds a line chart's integer data points, alongside parallel string lists for the x and y
 * labels, series names and colors.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.User.Activity
{
    public class SocialActivityChartLine
    {
        public List<int> Data { get; set; }

        public List<string> LabelX { get; set; }

        public List<string> LabelY { get; set; }

        public List<string> Series { get; set; }

        public List<string> Color { get; set; }
    }
}
