/*
 * Defines a tag view with a single resolved name, plus an admin variant flagged with CreatedByMe.
 * It also converts between views: a full tag becomes a light tag by choosing the name for one
 * culture, and a light tag becomes a category view.
 */
using System;
using System.Linq;
using Eltaria.DataObject.ChannelCategory;

namespace Eltaria.DataObject.Tag;

public class PostTagLightSdo
{
    public Guid Id { get; set; }

    public Guid CopId { get; set; }

    public string LocalName { get; set; }

    public string Color { get; set; }

    public string TextColor { get; set; }

    public bool IsFilledWithColor { get; set; }

    public PostTagType Type { get; set; }
}

public class PostTagAdminLightSdo : PostTagLightSdo
{
    public bool CreatedByMe { get; set; }
}

public static class PostTagLightSdoExtensions
{
    public static CategoryLightSdo ToCategoryLightSdo(this PostTagLightSdo tag)
    {
        return new CategoryLightSdo
        {
            Id = tag.Id,
            BgColor = tag.Color,
            IsLightDisplay = !tag.IsFilledWithColor,
            TextColor = tag.TextColor,
            Name = tag.LocalName
        };
    }

    public static PostTagLightSdo ToTagLightSdo(this PostTagSdo tag,string userCulture)
    {
        return new PostTagLightSdo
        {
            Id = tag.Id,
            LocalName = tag.Contents.OrderByDescending(c => !string.IsNullOrEmpty(c.CultureName) && c.CultureName.Equals(userCulture)).Select(c => c.Name)
                .FirstOrDefault(),
            Color = tag.Color,
            TextColor = tag.TextColor,
            IsFilledWithColor = tag.IsFilledWithColor,
            Type = tag.Type
        };
    }
}
