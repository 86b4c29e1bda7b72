/*
 * Carries one tag as attached to one post: the tag and post ids, names keyed by string, the tag
 * type, and its display colors and fill flag.
 */
using System;
using System.Collections.Generic;

namespace Eltaria.DataObject.Tag;

public class PostTagAssignationSdo
{
    public Guid TagId { get; set; }

    public Guid PostId { get; set; }

    public Dictionary<string, string> Names { get; set; }

    public PostTagType Type { get; set; }

    public string Color { get; set; }

    public string TextColor { get; set; }

    public bool IsFilledWithColor { get; set; }
}
