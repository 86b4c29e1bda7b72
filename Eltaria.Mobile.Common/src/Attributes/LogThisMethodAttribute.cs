using System;

namespace Eltaria.Mobile.Common.Attributes
{
    /// <summary>
    /// Marks a method or constructor traced in the app's log, in a class marked with LogThisClass.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Constructor | AttributeTargets.Property)]
    public class LogThisMethodAttribute : Attribute
    {
    }
}
