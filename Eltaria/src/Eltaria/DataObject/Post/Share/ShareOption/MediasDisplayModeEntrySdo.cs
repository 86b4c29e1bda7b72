/*
 * Pairs a display mode with a target network and a selection flag. Min and max media counts are
 * recomputed on each read through the display mode extensions.
 */
using Eltaria.DataObject.SocialNetwork;

namespace Eltaria.DataObject.Post.Share.ShareOption
{
    public class MediasDisplayModeEntrySdo
    {
        public MediasDisplayModeEntrySdo() { }

        public MediasDisplayModeEntrySdo(SocialNetworkNameSdo targetNetworkName, MediasDisplayModeSdo displayMode, bool selected)
        {
            TargetNetworkName = targetNetworkName;
            DisplayMode = displayMode;
            Selected = selected;
        }

        public bool Selected { get; set; }

        /// <summary>
        /// Getter-only, so only the three-argument constructor sets it; the empty constructor
        /// leaves the default.
        /// </summary>
        public SocialNetworkNameSdo TargetNetworkName { get; }

        public MediasDisplayModeSdo DisplayMode { get; set; }

        public int MinMedias => DisplayMode.GetMinMedias(this.TargetNetworkName);

        public int MaxMedias => DisplayMode.GetMaxMedias(this.TargetNetworkName);
    }
}
