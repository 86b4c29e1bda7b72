// Stands in for MvvmCross's Android side: the view presenter. To show a view model it finds the view
// type for it among the Android view assemblies (the view whose "ViewModel" property has that type,
// else the view named after it: FooViewModel -> FooActivity, FooFragment, FooView, FooDialog), reads
// the view's presentation attribute and:
// - activity: starts it with an intent from the current top activity (or the application context,
//   as a new task), handing the view model over through the intent (MvxAndroidViewModelHandover);
//   a host runner creates the activity from the intent;
// - fragment: in the host activity (whose view model has the attribute's host type; else the host is
//   shown first and the fragment follows when it is created), makes the fragment, gives it the view
//   model and adds or replaces it in the attribute's container, on the back stack if asked;
// - dialog fragment: makes it, gives it the view model and shows it.
// Close finds the fragment or activity showing the view model and removes, dismisses or finishes it.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Android.App;
using Android.Content;
using AndroidX.Fragment.App;
using MvvmCross.Platforms.Android.Presenters.Attributes;
using MvvmCross.Platforms.Android.Views;
using MvvmCross.Presenters;
using MvvmCross.ViewModels;
using MvvmCross.Views;
using Fragment = AndroidX.Fragment.App.Fragment;
using FragmentManager = AndroidX.Fragment.App.FragmentManager;

namespace MvvmCross.Platforms.Android.Presenters
{
    public interface IMvxAndroidViewPresenter : IMvxViewPresenter
    {
    }

    public class MvxAndroidViewPresenter : MvxViewPresenter, IMvxAndroidViewPresenter
    {
        private static readonly string[] ViewSuffixes = { "Activity", "Fragment", "View", "Dialog" };
        private readonly List<Type> _viewTypes;
        private readonly List<(Type hostViewModelType, Type viewType, MvxFragmentPresentationAttribute attribute, MvxViewModelRequest request)> _pendingFragments
            = new List<(Type, Type, MvxFragmentPresentationAttribute, MvxViewModelRequest)>();

        /// <summary>
        /// Here the view types are scanned once, from the assemblies handed in. MvvmCross instead
        /// looks a view up through its views container (IMvxViewsContainer), which is filled during
        /// setup.
        /// </summary>
        public MvxAndroidViewPresenter(IEnumerable<Assembly> androidViewAssemblies)
        {
            AndroidViewAssemblies = androidViewAssemblies?.Distinct().ToList() ?? new List<Assembly>();
            _viewTypes = AndroidViewAssemblies.SelectMany(LoadableTypes)
                .Where(t => !t.IsAbstract && !t.ContainsGenericParameters && typeof(IMvxView).IsAssignableFrom(t))
                .ToList();
        }

        protected IEnumerable<Assembly> AndroidViewAssemblies { get; }

        protected virtual Activity CurrentActivity
            => Mvx.IoCProvider.TryResolve<IMvxAndroidCurrentTopActivity>(out var top) ? top.Activity : null;

        protected virtual Context ApplicationContext
            => Mvx.IoCProvider.TryResolve<IMvxAndroidGlobals>(out var globals) ? globals.ApplicationContext : Application.Context;

        /// <summary>
        /// Android shows views on its one UI thread: navigations started together from other
        /// threads are shown one after the other.
        /// </summary>
        protected static readonly object UiThread = new object();

        public override Task<bool> Show(MvxViewModelRequest request)
        {
            var viewType = GetViewType(request.ViewModelType)
                ?? throw new Exceptions.MvxException("No view found for {0}", request.ViewModelType?.Name);
            lock (UiThread)
            {
                switch (GetPresentationAttribute(viewType))
                {
                    case MvxDialogFragmentPresentationAttribute dialog:
                        return ShowDialogFragment(viewType, dialog, request);
                    case MvxFragmentPresentationAttribute fragment:
                        return ShowFragment(viewType, fragment, request);
                    case MvxActivityPresentationAttribute activity:
                        return ShowActivity(viewType, activity, request);
                    default:
                        return Task.FromResult(false);
                }
            }
        }

        /// <summary>The view for the view model type: the one naming it as its view model, else the one named after it.</summary>
        public virtual Type GetViewType(Type viewModelType)
        {
            if (viewModelType == null)
                return null;
            var byViewModel = _viewTypes.FirstOrDefault(t => MvxAndroidViewModelHandover.ViewModelTypeOf(t) == viewModelType);
            if (byViewModel != null)
                return byViewModel;
            var stem = viewModelType.Name.EndsWith("ViewModel", StringComparison.Ordinal) ? viewModelType.Name[..^"ViewModel".Length] : viewModelType.Name;
            return ViewSuffixes.Select(suffix => _viewTypes.FirstOrDefault(t => t.Name == stem + suffix && MvxAndroidViewModelHandover.ViewModelTypeOf(t) == null))
                .FirstOrDefault(t => t != null);
        }

        /// <summary>The view's attribute (for several fragment attributes, the one whose host is on top), else the default for its kind.</summary>
        public virtual MvxBasePresentationAttribute GetPresentationAttribute(Type viewType)
        {
            var attributes = viewType.GetCustomAttributes<MvxBasePresentationAttribute>(true).ToList();
            var hostViewModelType = (CurrentActivity as IMvxView)?.ViewModel?.GetType();
            var attribute = attributes.OfType<MvxFragmentPresentationAttribute>().FirstOrDefault(a => a.ActivityHostViewModelType == hostViewModelType)
                ?? attributes.FirstOrDefault();
            if (attribute == null)
            {
                if (typeof(DialogFragment).IsAssignableFrom(viewType))
                    attribute = new MvxDialogFragmentPresentationAttribute();
                else if (typeof(Fragment).IsAssignableFrom(viewType))
                    attribute = new MvxFragmentPresentationAttribute();
                else
                    attribute = new MvxActivityPresentationAttribute();
            }
            attribute.ViewType ??= viewType;
            return attribute;
        }

        protected virtual Task<bool> ShowActivity(Type view, MvxActivityPresentationAttribute attribute, MvxViewModelRequest request)
        {
            var activity = CurrentActivity;
            var intent = new Intent((Context)activity ?? ApplicationContext, view);
            // Only an instance request hands its view model over to the new activity. Any other
            // request starts the activity with nothing about the request in the intent. MvvmCross
            // puts the serialized request in the intent's extras so that the activity can load its
            // view model from it.
            if (request is MvxViewModelInstanceRequest instanceRequest)
                MvxAndroidViewModelHandover.PutViewModel(intent, instanceRequest.ViewModelInstance);
            if (activity == null)
            {
                intent.AddFlags(ActivityFlags.NewTask);
                ApplicationContext.StartActivity(intent);
            }
            else
            {
                activity.StartActivity(intent);
            }
            return Task.FromResult(true);
        }

        protected virtual Task<bool> ShowFragment(Type view, MvxFragmentPresentationAttribute attribute, MvxViewModelRequest request)
        {
            var host = CurrentActivity as FragmentActivity;
            if (host == null || (attribute.ActivityHostViewModelType != null && (host as IMvxView)?.ViewModel?.GetType() != attribute.ActivityHostViewModelType))
            {
                if (attribute.ActivityHostViewModelType == null)
                    return Task.FromResult(false);
                lock (_pendingFragments)
                    _pendingFragments.Add((attribute.ActivityHostViewModelType, view, attribute, request));
                return Show(new MvxViewModelRequest(attribute.ActivityHostViewModelType));
            }
            var fragmentManager = GetFragmentManager(host, attribute);
            var tag = attribute.Tag ?? view.FullName;
            if (attribute.PopBackStackImmediateFlag == MvxPopBackStack.PopAll)
                fragmentManager.PopBackStackImmediate(null, FragmentManager.PopBackStackInclusive);
            else if (!string.IsNullOrEmpty(attribute.PopBackStackImmediateName))
                fragmentManager.PopBackStackImmediate(attribute.PopBackStackImmediateName, (int)attribute.PopBackStackImmediateFlag & FragmentManager.PopBackStackInclusive);

            var fragment = CreateFragment(view, request);
            var transaction = fragmentManager.BeginTransaction();
            if (attribute.EnterAnimation != int.MinValue || attribute.ExitAnimation != int.MinValue)
                transaction.SetCustomAnimations(Anim(attribute.EnterAnimation), Anim(attribute.ExitAnimation), Anim(attribute.PopEnterAnimation), Anim(attribute.PopExitAnimation));
            if (attribute.AddFragment)
                transaction.Add(attribute.FragmentContentId, fragment, tag);
            else
                transaction.Replace(attribute.FragmentContentId, fragment, tag);
            if (attribute.AddToBackStack)
                transaction.AddToBackStack(tag);
            transaction.CommitAllowingStateLoss();
            return Task.FromResult(true);
        }

        protected virtual Task<bool> ShowDialogFragment(Type view, MvxDialogFragmentPresentationAttribute attribute, MvxViewModelRequest request)
        {
            if (!(CurrentActivity is FragmentActivity host))
                return Task.FromResult(false);
            var dialog = (DialogFragment)CreateFragment(view, request);
            dialog.Cancelable = attribute.Cancelable;
            dialog.Show(GetFragmentManager(host, attribute), attribute.Tag ?? view.FullName);
            return Task.FromResult(true);
        }

        /// <summary>Shows the fragments that waited for this activity to be created as their host.</summary>
        public virtual void ShowPendingFragments(Activity activity)
        {
            var hostViewModelType = (activity as IMvxView)?.ViewModel?.GetType();
            List<(Type hostViewModelType, Type viewType, MvxFragmentPresentationAttribute attribute, MvxViewModelRequest request)> ready;
            lock (_pendingFragments)
            {
                ready = _pendingFragments.Where(p => p.hostViewModelType == hostViewModelType).ToList();
                _pendingFragments.RemoveAll(p => p.hostViewModelType == hostViewModelType);
            }
            foreach (var pending in ready)
                ShowFragment(pending.viewType, pending.attribute, pending.request);
        }

        protected virtual Fragment CreateFragment(Type view, MvxViewModelRequest request)
        {
            // The fragment is made with Activator and given its view model directly, with no
            // arguments bundle. MvvmCross also stores the serialized request in the fragment's
            // Arguments, so that a recreated fragment can load its view model again.
            var fragment = (Fragment)Activator.CreateInstance(view);
            ((IMvxView)fragment).ViewModel = request is MvxViewModelInstanceRequest instanceRequest
                ? instanceRequest.ViewModelInstance
                : Mvx.IoCProvider.Resolve<IMvxViewModelLoader>().LoadViewModel(request, null);
            return fragment;
        }

        /// <summary>The host's fragment manager, or the child manager of the fragment of FragmentHostViewType in it.</summary>
        protected virtual FragmentManager GetFragmentManager(FragmentActivity host, MvxFragmentPresentationAttribute attribute)
        {
            var manager = host.SupportFragmentManager;
            if (attribute.FragmentHostViewType == null)
                return manager;
            var parent = manager.Fragments.LastOrDefault(f => attribute.FragmentHostViewType.IsInstanceOfType(f));
            return parent?.ChildFragmentManager ?? manager;
        }

        public override Task<bool> Close(IMvxViewModel viewModel)
        {
            lock (UiThread)
                return CloseOnUiThread(viewModel);
        }

        private Task<bool> CloseOnUiThread(IMvxViewModel viewModel)
        {
            var activity = CurrentActivity;
            if (activity is FragmentActivity host)
            {
                var fragment = AllFragments(host.SupportFragmentManager).LastOrDefault(f => ReferenceEquals((f as IMvxView)?.ViewModel, viewModel));
                if (fragment != null)
                {
                    var attribute = GetPresentationAttribute(fragment.GetType());
                    return fragment is DialogFragment
                        ? CloseFragmentDialog(viewModel, attribute as MvxDialogFragmentPresentationAttribute ?? new MvxDialogFragmentPresentationAttribute())
                        : CloseFragment(viewModel, attribute as MvxFragmentPresentationAttribute ?? new MvxFragmentPresentationAttribute());
                }
            }
            if (activity is IMvxView view && ReferenceEquals(view.ViewModel, viewModel))
            {
                activity.Finish();
                return Task.FromResult(true);
            }
            return Task.FromResult(false);
        }

        protected virtual Task<bool> CloseFragment(IMvxViewModel viewModel, MvxFragmentPresentationAttribute attribute)
        {
            if (!(CurrentActivity is FragmentActivity host))
                return Task.FromResult(false);
            var fragment = AllFragments(host.SupportFragmentManager).LastOrDefault(f => ReferenceEquals((f as IMvxView)?.ViewModel, viewModel));
            if (fragment == null)
                return Task.FromResult(false);
            var manager = fragment.FragmentManager;
            var tag = fragment.Tag;
            var onBackStack = Enumerable.Range(0, manager.BackStackEntryCount).Any(i => manager.GetBackStackEntryAt(i).Name == tag);
            if (onBackStack)
                manager.PopBackStackImmediate(tag, FragmentManager.PopBackStackInclusive);
            else
                manager.BeginTransaction().Remove(fragment).CommitAllowingStateLoss();
            return Task.FromResult(true);
        }

        protected virtual Task<bool> CloseFragmentDialog(IMvxViewModel viewModel, MvxDialogFragmentPresentationAttribute attribute)
        {
            if (!(CurrentActivity is FragmentActivity host))
                return Task.FromResult(false);
            var dialog = AllFragments(host.SupportFragmentManager).OfType<DialogFragment>()
                .LastOrDefault(f => ReferenceEquals((f as IMvxView)?.ViewModel, viewModel));
            if (dialog == null)
                return Task.FromResult(false);
            dialog.Dismiss();
            return Task.FromResult(true);
        }

        private static IEnumerable<Fragment> AllFragments(FragmentManager manager)
            => manager.Fragments.SelectMany(f => new[] { f }.Concat(AllFragments(f.ChildFragmentManager)));

        private static int Anim(int resource) => resource == int.MinValue ? 0 : resource;

        private static IEnumerable<Type> LoadableTypes(Assembly assembly)
        {
            try
            {
                return assembly.GetTypes();
            }
            catch (ReflectionTypeLoadException e)
            {
                return e.Types.Where(t => t != null);
            }
        }
    }
}
