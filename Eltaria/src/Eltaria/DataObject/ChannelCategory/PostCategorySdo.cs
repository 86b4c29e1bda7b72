/*
 * Category data tied to PotId and CatId: name, background and text colours, light-display flag and
 * position.
 */
namespace Eltaria.DataObject.ChannelCategory;

public class PostCategorySdo
{
    public Guid PotId { get; set; }
    public Guid CatId { get; set; }
    public string? Name { get; set; }
    public string? BgColor { get; set; }
    public string? TextColor { get; set; }
    public bool IsLightDisplay { get; set; }
    public int Position { get; set; }
}
