using System.Collections.Generic;
using Android.Views;
using Android.Widget;
using Com.Solvovia.Calendar.View;

namespace Renlaro.Eltaria.Mobile.Droid.Views.Controls.Calendar
{
    /// <summary>
    /// Holds the seven day-name labels of a month or week header, in the order the header lays them
    /// out.
    /// </summary>
    public class HeaderViewContainer : ViewContainer
    {
        public HeaderViewContainer(View view) : base(view)
        {
            var labels = new List<TextView>();
            if (view is TextView textView)
            {
                labels.Add(textView);
            }
            else if (view is ViewGroup group)
            {
                for (int i = 0; i < group.ChildCount; i++)
                {
                    if (group.GetChildAt(i) is TextView label)
                        labels.Add(label);
                }
            }
            Labels = labels;
        }

        public IList<TextView> Labels { get; }
    }
}
