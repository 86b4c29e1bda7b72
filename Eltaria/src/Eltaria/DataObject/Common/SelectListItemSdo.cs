using System;

namespace Eltaria.DataObject.Common
{
    /// <summary>
    /// List item compliant with angularjs.
    /// </summary>
    public class SelectListItemSdo
    {
        /// <summary>
        /// True if the list item is selected, false otherwise.
        /// </summary>
        public bool Selected { get; set; }

        /// <summary>
        /// Text set for the option tag inside select tag.
        /// </summary>
        public string Text { get; set; }

        /// <summary>
        /// Value set for the option tag inside select tag.
        /// </summary>
        public string Value { get; set; }

        /// <summary>
        /// If the item has a picture to display (used in image lists)
        /// </summary>
        public string PictureUrl { get; set; }

        /// <summary>
        /// An empty PictureUrl counts the same as a null one, so neither shows a picture.
        /// </summary>
        public bool HasPicture => !String.IsNullOrEmpty(PictureUrl);

        public SelectListItemSdo() { }

        /// <summary>
        /// Simple constructor.
        /// </summary>
        /// <param name="val">Value set for the option tag inside select tag.</param>
        /// <param name="txt">Text set for the option tag inside select tag.</param>
        public SelectListItemSdo(string val, string txt)
        {
            Value = val;
            Text = txt;
        }

        /// <summary>
        /// Total constructor
        /// </summary>
        /// <param name="val">Value set for the option tag inside select tag.</param>
        /// <param name="txt">Text set for the option tag inside select tag.</param>
        /// <param name="selected">True if the list item is selected, false otherwise.</param>
        public SelectListItemSdo(string val, string txt, bool selected)
        {
            Value = val;
            Text = txt;
            Selected = selected;
        }

        /// <summary>
        /// Parses Value on every call; the result is not cached.
        /// </summary>
        public Guid GetValueGuid()
        {
            // Throws when Value is null or not in a Guid format, so only call this on items whose
            // Value holds a Guid.
            return new Guid(Value);
        }
    }

    /// <summary>
    /// args to expose social accounts on select
    /// </summary>
    public class SelectListSocialAccountSdo : SelectListItemSdo
    {
        public Eltaria.DataObject.SocialNetwork.SocialNetworkNameSdo SocialNetworkName { get; set; }

        public SelectListSocialAccountSdo() { }

        /// <summary>
        /// The order of the parameters differs from the base constructor: value, network, then
        /// text.
        /// </summary>
        public SelectListSocialAccountSdo(string val, Eltaria.DataObject.SocialNetwork.SocialNetworkNameSdo snn, string txt) : base(val, txt)
        {
            SocialNetworkName = snn;
        }

        public SelectListSocialAccountSdo(string val, Eltaria.DataObject.SocialNetwork.SocialNetworkNameSdo snn, string txt, bool selected) : base(val, txt, selected)
        {
            SocialNetworkName = snn;
        }
    }
}
