using System.Collections.Generic;

namespace Eltaria.Mobile.Core.TEditor.API
{
    /// <summary>
    /// The tools the editor's toolbar shows, in order.
    /// </summary>
    public class ToolbarBuilder : List<ToolbarItemType>
    {
    }
}
