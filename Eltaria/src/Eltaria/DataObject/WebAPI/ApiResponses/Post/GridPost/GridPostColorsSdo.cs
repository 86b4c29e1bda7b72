/*
 * Holds the color and text strings used to display a grid post; each property is independent and
 * stays null until set.
 */
namespace Eltaria.DataObject.WebAPI.ApiResponses.Post.GridPost
{
    public class GridPostColorsSdo
    {
        /// <summary>
        /// The parameterless constructor does no work, so every property starts out null.
        /// </summary>
        public GridPostColorsSdo()
        {
        }

        public string TextColor { get; set; }

        public string BackgroundColor { get; set; }

        public string DescColor { get; set; }

        public string ButtonColor { get; set; }

        public string ButtonText { get; set; }      

        public string ButtonTextColor { get; set; }
        public string HeaderColor { get; set; }
        public string HeaderTextColor { get; set; }
        public string HeaderText { get; set; }
        public string TopHeaderColor { get; set; }
        public string TopHeaderTextColor { get; set; }
    }
}
