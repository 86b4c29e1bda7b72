using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.Common
{
    /// <summary>
    /// List item for angular treatment
    /// </summary>
    public class ListItemSdo
    {
        public string Text { get; set; }

        public string Value { get; set; }
        
        /// <summary>
        /// A parameterless constructor kept so serializers can build the object.
        /// </summary>
        public ListItemSdo() { }

        /// <summary>
        /// Basic constructor
        /// </summary>
        /// <param name="val">The value set for the option tag</param>
        /// <param name="txt">The text used for the option tag</param>
        public ListItemSdo(string val, string txt)
        {
            Value = val;
            Text = txt;
        }
    }

    public static class ListItemSdoExtensions
    {
        /// <summary>
        /// To use when expected list is a string list.
        /// </summary>
        /// <param name="listItems">The list of list item</param>
        /// <returns>The converted list</returns>
        public static List<string> ToStringValues(this List<ListItemSdo> listItems) =>
            listItems.Select(it => it.Value).ToList();
    }

}
