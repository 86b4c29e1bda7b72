using System;

namespace Eltaria.DataObject
{
    /// <summary>
    /// Names the enum a company setting held as a string stands for.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property)]
    public class CopSettingsTypeAttribute : Attribute
    {
        public CopSettingsTypeAttribute(Type settingsType)
        {
            SettingsType = settingsType;
        }

        public Type SettingsType { get; }
    }
}
