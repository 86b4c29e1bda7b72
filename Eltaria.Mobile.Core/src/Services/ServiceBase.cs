/*
 * Gives derived services one shared helper that fetches dependencies from the MvvmCross IoC
 * container.
 */
using MvvmCross;

namespace Eltaria.Mobile.Core.Services;

public class ServiceBase
{
  protected static T Resolve<T>() where T : class {
    return Mvx.IoCProvider.Resolve<T>();
  }
}
