/*
 * Holds one video thumbnail entry: its URL, optional pixel size and whether it is selected. Width
 * and Height stay null when no size is given.
 */
namespace Eltaria.DataObject.Media
{
    using System.Runtime.CompilerServices;

    public class VideoConnectorThumbInfoEntrySdo
    {
        #region Properties

        public uint? Height { get; set; }

        public bool Selected { get; set; }

        public string Url { get; set; }

        public uint? Width { get; set; }

        #endregion Properties
    }
}
