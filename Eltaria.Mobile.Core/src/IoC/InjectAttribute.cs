using System;

namespace Eltaria.Mobile.Core.IoC
{
    /// <summary>
    /// Marks the constructor the IoC container builds a view model with.
    /// </summary>
    [AttributeUsage(AttributeTargets.Constructor)]
    public sealed class InjectAttribute : Attribute
    {
    }
}
