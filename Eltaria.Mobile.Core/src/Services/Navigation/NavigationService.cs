/*
 * Holds small reference-type wrappers for bool, DateTime, TimeSpan and enum values, each with a
 * settable Value set by its constructor. It also holds a service whose Instance hands out one
 * shared ICustomNavigationService.
 */
using System;
using Eltaria.Mobile.Core.MvvmCrossElements.Navigation;

namespace Eltaria.Mobile.Core.Services.Navigation;

public class NavigationResults
{
    public class BoolResult
    {
        public BoolResult(bool value)
        {
            Value = value;
        }

        public bool Value { get; set; }
    }

    public class DateTimeResult
    {
        public DateTimeResult(DateTime value)
        {
            Value = value;
        }

        public DateTime Value { get; set; }
    }

    public class TimeSpanResult
    {
        public TimeSpanResult(TimeSpan value)
        {
            Value = value;
        }

        public TimeSpan Value { get; set; }
    }

    public class EnumResult
    {
        public EnumResult(SimpleResultType value)
        {
            Value = value;
        }

        public SimpleResultType Value { get; set; }
    }

    public enum SimpleResultType
    {
        Done,
        Cancel,
        Continue,
        Connect
    }
}

public class NavigationService : ServiceBase
{
    private static ICustomNavigationService _instance;
    private static readonly object Instancelock = new object();

    public static ICustomNavigationService Instance
    {
        get
        {
            if (_instance != null) return _instance;
            lock (Instancelock)
            {
                if (_instance == null)
                {
                    // The navigation service comes from Resolve on first access and is kept, so
                    // later calls return the same object without resolving again.
                    // NavigationService itself is never instantiated by this property.
                    _instance = Resolve<ICustomNavigationService>();
                }
            }
            return _instance;
        }
    }
}
