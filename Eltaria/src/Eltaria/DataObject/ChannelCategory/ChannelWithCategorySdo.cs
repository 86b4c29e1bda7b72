/*
 * A channel with its organisation categories; instances compare equal by ChannelId.
 */
namespace Eltaria.DataObject.ChannelCategory;

public class ChannelWithCategorySdo
{
    public Guid ChannelId { get; set; }
    public string? ChannelName { get; set; }

    public IEnumerable<ChannelOrgCategorySdo>? Categories { get; set; }

    /// <summary>
    /// Two instances with the same ChannelId are equal whatever their names or categories; a null
    /// argument gives false.
    /// </summary>
    public override bool Equals(object? obj)
    {
        ChannelWithCategorySdo channel = (ChannelWithCategorySdo)obj!;
        return channel != null && channel?.ChannelId == ChannelId;
    }
}


public class ChannelOrgCategorySdo
{
    public Guid Id { get; set; }
    public string Name { get; set; }
}
