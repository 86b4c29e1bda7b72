// Stands in for MvvmCross: its exceptions.
using System;

namespace MvvmCross.Exceptions
{
    public class MvxException : Exception
    {
        public MvxException() { }

        public MvxException(string message) : base(message) { }

        public MvxException(string messageFormat, params object[] formatArguments)
            : base(string.Format(messageFormat, formatArguments)) { }

        public MvxException(Exception innerException, string messageFormat, params object[] formatArguments)
            : base(string.Format(messageFormat, formatArguments), innerException) { }
    }

    public class MvxIoCResolveException : MvxException
    {
        public MvxIoCResolveException(string messageFormat, params object[] formatArguments)
            : base(messageFormat, formatArguments) { }
    }
}
