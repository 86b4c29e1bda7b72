using System;

namespace Eltaria.Mobile.Common.Attributes
{
    /// <summary>
    /// Marks a class whose marked methods are traced in the app's log.
    /// </summary>
    [AttributeUsage(AttributeTargets.Class, Inherited = true)]
    public class LogThisClassAttribute : Attribute
    {
    }
}
