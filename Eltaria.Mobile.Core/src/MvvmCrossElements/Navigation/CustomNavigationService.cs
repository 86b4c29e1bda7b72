/*
 * Adds navigation by string path on top of MvxNavigationService. Each overload turns the path into
 * a view model type by reflection, then hands it to the base class's type-based Navigate, passing
 * the bundle, parameter and token through unchanged.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;

namespace Eltaria.Mobile.Core.MvvmCrossElements.Navigation
{
    /// <summary>
    /// The navigation service the app registers for both ICustomNavigationService and
    /// IMvxNavigationService. A path names the view model to open, by its full or short type name.
    /// </summary>
    public class CustomNavigationService : MvxNavigationService, ICustomNavigationService
    {
        public CustomNavigationService(IMvxViewModelLoader viewModelLoader = null) : base(viewModelLoader)
        {
        }

        public Task<TResult> Navigate<TResult>(string path, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return Navigate<TResult>(ViewModelTypeOf(path), presentationBundle, cancellationToken);
        }

        public Task<TResult> Navigate<TParameter, TResult>(string path, TParameter param, IMvxBundle presentationBundle = null, CancellationToken cancellationToken = default(CancellationToken))
        {
            return Navigate<TParameter, TResult>(ViewModelTypeOf(path), param, presentationBundle, cancellationToken);
        }

        /// <summary>
        /// Scans every type of every loaded assembly on each call. It takes the first concrete
        /// IMvxViewModel whose full or short name equals the path with leading and trailing slashes
        /// removed; for example "/HomeViewModel/" matches a type named HomeViewModel in any
        /// namespace. When two view models share a short name, assembly order decides which one
        /// wins.
        /// </summary>
        private static Type ViewModelTypeOf(string path)
        {
            var name = path?.Trim('/');
            var type = AppDomain.CurrentDomain.GetAssemblies()
                .SelectMany(a => a.GetTypes())
                .FirstOrDefault(t => typeof(IMvxViewModel).IsAssignableFrom(t) && !t.IsAbstract
                                     && (t.FullName == name || t.Name == name));
            // An unmatched path throws here, before the base service is ever called.
            return type ?? throw new ArgumentException($"No view model answers the path {path}", nameof(path));
        }
    }
}
