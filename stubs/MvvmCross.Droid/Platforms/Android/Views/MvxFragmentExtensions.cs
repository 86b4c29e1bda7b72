// Stands in for MvvmCross's Android side: the name a fragment class is instantiated by. With no
// Java side here, Fragment.Instantiate finds a class by its .NET full name, so that is the name.
using System;

namespace MvvmCross.Platforms.Android.Views
{
    public static class MvxFragmentExtensions
    {
        public static string FragmentJavaName(this Type fragmentType) => fragmentType.FullName;
    }
}
