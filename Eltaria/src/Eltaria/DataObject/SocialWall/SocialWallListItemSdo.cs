/*
 * Holds one row of a social wall list: id, title, last edit date and editor, widget layout and
 * type, and serialized parameters.
 */
using Eltaria.DataObject.SocialWall.Widget;
using System;

namespace Eltaria.DataObject.SocialWall
{
    public class SocialWallListItemSdo
    {
        public Guid CfgId { get; set; }
        public string Title { get; set; }
        public DateTime LastUpdateDate { get; set; }
        public Guid? LastEditorId { get; set; }
        public string LastEditor { get; set; }
        public WidgetLayoutModeSdo LayoutMode { get; set; }
        public WidgetTypeSdo WidgetType { get; set; }
        public string SerializedParams { get; set; }
    }
}
