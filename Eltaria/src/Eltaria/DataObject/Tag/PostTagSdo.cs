/*
 * Holds a tag with its per-culture contents and display colors, plus an admin variant that lists
 * its creator and administrators.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Eltaria.DataObject.User;

namespace Eltaria.DataObject.Tag;

public class PostTagSdo
{
    public Guid Id { get; set; }

    public List<PostTagContentSdo> Contents { get; set; }

    public PostTagType Type { get; set; }

    public string Color { get; set; }

    public string TextColor { get; set; }

    public bool IsFilledWithColor { get; set; }

    public bool IsValid()
    {
        // False when Contents is null or empty; otherwise every content must have both a culture
        // name and a name.
        return Contents?.Any() == true && Contents.All(item => item.IsValid());
    }
}

public class PostTagAdminSdo : PostTagSdo
{
    public Guid Creator { get; set; }

    public List<Guid> Administrators { get; set; }
    public List<UserLightSdo> AdministratorsInfos { get; set; }
}
