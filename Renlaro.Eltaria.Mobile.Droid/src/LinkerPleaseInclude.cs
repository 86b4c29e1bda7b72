/*
 * Gives the Android linker concrete references to types, constructors, events and properties that
 * MvvmCross bindings and the serializers reach only by reflection. Without these references the
 * linker could strip those members from a release build. Each Include method touches a member by
 * subscribing to an event, reading and writing a property, or constructing an instance. What those
 * bodies do at runtime has no purpose of its own; what matters is that they reference the member.
 */
using System;
using System.Collections.Specialized;
using System.ComponentModel;
using System.Reflection;
using System.Windows.Input;
using Akavache.Sqlite3;
using Android.App;
using Android.Content;
using Android.Runtime;
using Android.Text;
using Android.Views;
using Android.Widget;
using MvvmCross.Binding.BindingContext;
using MvvmCross.Commands;
using MvvmCross.Core;
using MvvmCross.DroidX;
using MvvmCross.DroidX.RecyclerView.ItemTemplates;
using MvvmCross.IoC;
using MvvmCross.Logging;
using MvvmCross.Navigation;
using MvvmCross.ViewModels;
using Newtonsoft.Json.Converters;
using MvvmCross.Platforms.Android.Binding.Target;

using Newtonsoft.Json;


namespace Renlaro.Eltaria.Mobile.Droid {
    /// <summary>
    /// Preserve with AllMembers set keeps every Include method from being removed as well, so the
    /// references inside them survive linking.
    /// </summary>
    [Preserve(AllMembers = true)]
    public class LinkerPleaseInclude
    {
        public void Include(Button button)
        {
            // Appending an empty string makes the code both read and write Text, so the linker
            // keeps the getter and the setter.
            button.Click += (s, e) => { button.Text = button.Text + ""; };
        }

        public void Include(CheckBox checkBox)
        {
            // Subscribing keeps the CheckedChange event, and the assignment keeps both accessors
            // of Checked, which two-way bindings use.
            checkBox.CheckedChange += (sender, args) => {
                checkBox.Checked = !checkBox.Checked;
            };
        }

        public void Include(Switch @switch)
        {
            @switch.CheckedChange += (sender, args) => {
                @switch.Checked = !@switch.Checked;
            };
        }

        public void Include(View view)
        {
            view.Click += (s, e) => { view.ContentDescription = view.ContentDescription + ""; };
            view.LongClick += (s, e) => { };
        }

        public void Include(TextView text)
        {
            text.AfterTextChanged += (sender, args) => { text.Text = text.Text + ""; };
            // Hint is touched outside the handler, so it is referenced directly and not only
            // inside a lambda.
            text.Hint = text.Hint + "";
        }

        public void Include(CheckedTextView text)
        {
            text.AfterTextChanged += (sender, args) => { text.Text = text.Text + ""; };
            text.Hint = text.Hint + "";
        }

        public void Include(CompoundButton cb) {
            cb.CheckedChange += (sender, args) => { cb.Checked = !cb.Checked; };
        }

        public void Include(SeekBar sb) {
            // Subscribing to ProgressChanged and reading and writing Progress keep the members
            // that SeekBar bindings rely on.
            sb.ProgressChanged += (sender, args) => { sb.Progress = sb.Progress + 1; };
        }

        public void Include(RadioGroup radioGroup)
        {
            radioGroup.CheckedChange += (sender, args) => {
                radioGroup.Check(args.CheckedId);
            };
        }

        public void Include(RadioButton radioButton)
        {
            radioButton.CheckedChange += (sender, args) => {
                radioButton.Checked = args.IsChecked;
            };
        }

        public void Include(RatingBar ratingBar)
        {
            ratingBar.RatingBarChange += (sender, args) => { ratingBar.Rating = 0 + ratingBar.Rating; };
        }

        public void Include(Activity act)
        {
            act.Title = act.Title + "";
        }

        public void Include(INotifyCollectionChanged changed)
        {
            changed.CollectionChanged +=
                (sender, e) => {
                    // The interpolated string reads each property of the event args so none of
                    // their getters is stripped. The result is discarded.
                    var text =
                        $"{e.Action}{e.NewItems}{e.NewStartingIndex}{e.OldItems}{e.OldStartingIndex}";
                };
        }

        public void Include(ICommand command)
        {
            // References CanExecuteChanged, CanExecute and Execute, the three ICommand members
            // that command bindings call.
            command.CanExecuteChanged += (s, e) => {
                if (command.CanExecute(null))
                    command.Execute(null);
            };
        }

        public void Include(MvxPropertyInjector injector)
        {
            // Assigning to the parameter only forces the parameterless constructor to be kept, so
            // IoC can create the type by reflection. The same pattern is used for the
            // constructor-only Include methods below.
            injector = new MvxPropertyInjector();
        }

        public void Include(INotifyPropertyChanged changed)
        {
            changed.PropertyChanged += (sender, e) => {
                var toString = e.PropertyName;
            };
        }

        /// <summary>
        /// Calling Dispose on the passed instance and on a new one keeps both the constructor and
        /// Dispose.
        /// </summary>
        public void Include(MvxTaskBasedBindingContext context)
        {
            context.Dispose();
            new MvxTaskBasedBindingContext().Dispose();
        }

        public void Include(MvxViewModelLoader loader, IMvxViewModelLocatorCollection collection)
        {
            loader = new MvxViewModelLoader(collection);
        }

        public void Include(MvxSettings settings)
        {
            settings = new MvxSettings();
        }

        public void Include(MvxStringToTypeParser parser)
        {
            parser = new MvxStringToTypeParser();
        }

        public void Include(Registrations akavacheRegistrations)
        {
            akavacheRegistrations = new Registrations();
        }

        /// <summary>
        /// Keeps the two-argument AndroidAppStart constructor, which the framework resolves and
        /// invokes by reflection.
        /// </summary>
        public void Include(AndroidAppStart appStart, IMvxApplication application, IMvxNavigationService navigation)
        {
            appStart = new AndroidAppStart(application, navigation);
        }

        public void Include(MvxViewModelViewLookupBuilder builder)
        {
            builder = new MvxViewModelViewLookupBuilder();
        }

        public void Include(MvxViewModelByNameLookup lookup)
        {
            lookup = new MvxViewModelByNameLookup();
        }

        public void Include(MvxViewModelViewTypeFinder finder, IMvxViewModelByNameLookup lookup,
            IMvxNameMapping mapping)
        {
            finder = new MvxViewModelViewTypeFinder(lookup, mapping);
        }

        public void Include(MvxChildViewModelCache cache)
        {
            cache = new MvxChildViewModelCache();
        }

        public void Include(MvxCommandCollectionBuilder builder)
        {
            builder = new MvxCommandCollectionBuilder();
        }

        public void Include(MvxWeakCommandHelper helper)
        {
            helper = new MvxWeakCommandHelper();
        }

        public void Include(MvxStringDictionaryNavigationSerializer serializer)
        {
            serializer = new MvxStringDictionaryNavigationSerializer();
        }

        public void Include(MvxDefaultTemplateSelector defaultTemplateSelector)
        {
            defaultTemplateSelector = new MvxDefaultTemplateSelector();
        }

        public void Include(StringEnumConverter converter)
        {
            converter = new StringEnumConverter();
        }

        #region Target bindings

        /// <summary>
        /// Keeps the constructor of the target binding that links CompoundButton.Checked, taking
        /// the target object and the bound property.
        /// </summary>
        public void Include(MvxCompoundButtonCheckedTargetBinding binding, Object target, PropertyInfo propertyInfo)
        {
            binding = new MvxCompoundButtonCheckedTargetBinding(target, propertyInfo);
        }

        #endregion

        /// <summary>
        /// References Write, WriteLine and both accessors of ForegroundColor, along with several
        /// ConsoleColor values, so console members used through reflection or logging stay
        /// available.
        /// </summary>
        public void Include(ConsoleColor color)
        {
            Console.Write("");
            Console.WriteLine("");
            var save = Console.ForegroundColor;
            Console.ForegroundColor = ConsoleColor.Red;
            Console.ForegroundColor = ConsoleColor.Yellow;
            Console.ForegroundColor = ConsoleColor.Magenta;
            Console.ForegroundColor = ConsoleColor.White;
            Console.ForegroundColor = ConsoleColor.Gray;
            Console.ForegroundColor = ConsoleColor.DarkGray;
        }

        /// <summary>
        /// Setting Refreshing keeps the property setter that swipe-to-refresh bindings write
        /// through.
        /// </summary>
        public void Include(MvxSwipeRefreshLayout swipeRefresh) {
            swipeRefresh.Refreshing = true;
        }
    }
}
