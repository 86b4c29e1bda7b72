// Stands in for MvvmCross's Android side: the attributes a view carries to tell the view presenter
// how to show it (as an activity, a fragment in a host's container, or a dialog fragment).
// int.MinValue means "not set" for a resource id or animation.
using System;

namespace MvvmCross.Platforms.Android.Presenters.Attributes
{
    /// <summary>
    /// How the back stack is popped: Inclusive pops the named entry too; PopAll empties the back stack
    /// before the fragment is shown; OnFirstLevelNavigationBackPressed marks a fragment whose back
    /// press the host's first-level navigation handles.
    /// </summary>
    public enum MvxPopBackStack
    {
        None = 0,
        Inclusive = 1,
        PopAll = 2,
        OnFirstLevelNavigationBackPressed = 4,
    }

    public abstract class MvxBasePresentationAttribute : Attribute
    {
        public Type ViewModelType { get; set; }

        public Type ViewType { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class MvxActivityPresentationAttribute : MvxBasePresentationAttribute
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class MvxFragmentPresentationAttribute : MvxBasePresentationAttribute
    {
        public static int DefaultFragmentContentId = global::Android.Resource.Id.Content;

        public MvxFragmentPresentationAttribute(
            Type activityHostViewModelType = null,
            int fragmentContentId = int.MinValue,
            bool addToBackStack = false,
            int enterAnimation = int.MinValue,
            int exitAnimation = int.MinValue,
            int popEnterAnimation = int.MinValue,
            int popExitAnimation = int.MinValue,
            int transitionStyle = int.MinValue,
            Type fragmentHostViewType = null,
            bool isCacheableFragment = false,
            string tag = null,
            string popBackStackImmediateName = "",
            MvxPopBackStack popBackStackImmediateFlag = MvxPopBackStack.Inclusive,
            bool addFragment = false,
            MvxPopBackStack popBackStackMode = MvxPopBackStack.None)
        {
            ActivityHostViewModelType = activityHostViewModelType;
            FragmentContentId = fragmentContentId == int.MinValue ? DefaultFragmentContentId : fragmentContentId;
            AddToBackStack = addToBackStack;
            EnterAnimation = enterAnimation;
            ExitAnimation = exitAnimation;
            PopEnterAnimation = popEnterAnimation;
            PopExitAnimation = popExitAnimation;
            TransitionStyle = transitionStyle;
            FragmentHostViewType = fragmentHostViewType;
            IsCacheableFragment = isCacheableFragment;
            Tag = tag;
            PopBackStackImmediateName = popBackStackImmediateName;
            PopBackStackImmediateFlag = popBackStackImmediateFlag;
            AddFragment = addFragment;
            PopBackStackMode = popBackStackMode;
        }

        /// <summary>The same, in the form with the host's view model type and container id named "type" and "resourceId".</summary>
        public MvxFragmentPresentationAttribute(Type type, int resourceId, bool addToBackStack, int enterAnimation, int exitAnimation,
            int popEnterAnimation, int popExitAnimation)
            : this(type, resourceId, addToBackStack, enterAnimation, exitAnimation, popEnterAnimation, popExitAnimation, int.MinValue)
        {
        }

        public Type ActivityHostViewModelType { get; set; }
        public int FragmentContentId { get; set; }
        public bool AddToBackStack { get; set; }
        public int EnterAnimation { get; set; }
        public int ExitAnimation { get; set; }
        public int PopEnterAnimation { get; set; }
        public int PopExitAnimation { get; set; }
        public int TransitionStyle { get; set; }
        public Type FragmentHostViewType { get; set; }
        public bool IsCacheableFragment { get; set; }
        public string Tag { get; set; }
        public string PopBackStackImmediateName { get; set; }
        public MvxPopBackStack PopBackStackImmediateFlag { get; set; }
        public bool AddFragment { get; set; }
        public MvxPopBackStack PopBackStackMode { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class MvxDialogFragmentPresentationAttribute : MvxFragmentPresentationAttribute
    {
        public MvxDialogFragmentPresentationAttribute(
            Type activityHostViewModelType = null,
            int fragmentContentId = int.MinValue,
            bool addToBackStack = false,
            int enterAnimation = int.MinValue,
            int exitAnimation = int.MinValue,
            int popEnterAnimation = int.MinValue,
            int popExitAnimation = int.MinValue,
            int transitionStyle = int.MinValue,
            Type fragmentHostViewType = null,
            bool isCacheableFragment = false,
            string tag = null,
            string popBackStackImmediateName = "",
            MvxPopBackStack popBackStackImmediateFlag = MvxPopBackStack.Inclusive,
            bool addFragment = false,
            bool cancelable = true)
            : base(activityHostViewModelType, fragmentContentId, addToBackStack, enterAnimation, exitAnimation, popEnterAnimation,
                popExitAnimation, transitionStyle, fragmentHostViewType, isCacheableFragment, tag, popBackStackImmediateName,
                popBackStackImmediateFlag, addFragment)
        {
            Cancelable = cancelable;
        }

        public bool Cancelable { get; set; }
    }
}
