// Stands in for MvvmCross: holds the logger factory setup creates, for loggers asked by category.
using Microsoft.Extensions.Logging;
using Microsoft.Extensions.Logging.Abstractions;

namespace MvvmCross.Logging
{
    public static class MvxLogHost
    {
        public static ILoggerFactory Factory { get; set; }

        public static ILogger GetLog<T>() => (Factory ?? NullLoggerFactory.Instance).CreateLogger<T>();
    }
}
