/*
 * Plain data holder with one image string, seven System.Drawing.Color values and a version number;
 * nothing here checks or links them.
 */
using System.ComponentModel.DataAnnotations;
using System.Drawing;

namespace Eltaria.DataObject.WallOfFame.Theme;

public class WofThemeVarsSdo
{
    /// <summary>
    /// Every new instance starts at version 1 until a caller sets it.
    /// </summary>
    public int Version { get; set; } = 1;
        
    public WofThemeVarsSdo() { }

    public string MainBackImage { get; set; }
    /// <summary>
    /// Opacity is held as a Color rather than a number.
    /// </summary>
    public Color MainBackOpacity { get; set; }
    public Color MainBackColor { get; set; }
    public Color MainTextColor { get; set; }
    public Color CardBackColor { get; set; }
    public Color CardTextColor { get; set; }
    public Color PodiumRowBackColor { get; set; }
    public Color PodiumRowTextColor { get; set; }
}
