using System;

namespace Eltaria.DataObject
{
    /// <summary>
    /// Tags a member with a free text, e.g. "SettingDisplayed" on the privacy settings shown in the
    /// settings interface.
    /// </summary>
    [AttributeUsage(AttributeTargets.All, AllowMultiple = true)]
    public class SocAttributeTagAttribute : Attribute
    {
        public SocAttributeTagAttribute(string tag)
        {
            Tag = tag;
        }

        public string Tag { get; }
    }
}
