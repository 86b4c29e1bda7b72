/*
 * Resolves bound keys of the form 'Designer:Key' into strings from the embedded resources assembly
 * and passes each result to the subclass's SetValue. Resolved strings are cached in a global text
 * cache keyed by the full bound string, so each key goes through reflection only once. Failures
 * are reported through the app logger and leave the view unchanged.
 */
using System;
using System.Reflection;
using System.Resources;
using Android.Widget;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Services;
using Renlaro.Eltaria.Mobile.Droid.Helpers.GlobalCaches;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.Resources
{
    public abstract class ResourcesTargetBinding<T> : MvxAndroidTargetBinding<T, string> where T: Android.Widget.TextView
    {
        /// <summary>
        /// These two constants build an assembly-qualified type name for Type.GetType. The
        /// namespace constant ends with a dot so the designer name can be appended directly.
        /// </summary>
        private const string EmbeddedResourcesAssembly = "Eltaria.Mobile.EmbeddedResources";
        private const string StringResourcesBaseNamespace = "Eltaria.Mobile.EmbeddedResources.Strings.";

        /// <summary>
        /// Subclasses choose which text property receives the resolved string. It is only ever
        /// called with a non-blank string.
        /// </summary>
        public abstract void SetValue(T target, string value);

        protected ResourcesTargetBinding(T target) : base(target)
        {
        }

        /// <summary>
        /// Sealed so every subclass shares the same lookup and only overrides SetValue.
        /// </summary>
        protected sealed override void SetValueImpl(T target, string value)
        {
            if (target != null && value.IsNotNullOrWhiteSpace())
            {
                if (!GlobalCache.TextResourcesCache.TryGet(value, out var resource))
                {
                    // The split is on every colon, so 'A:B:C' yields three parts, and the third is
                    // ignored because only parts 0 and 1 are read.
                    var splitter = value.Split(':');

                    // A key without a colon cannot name both a type and a key, so the usage hint
                    // is logged and nothing is applied.
                    if (splitter.Length < 2)
                    {
                        AppLogger.Instance.TrackException($"utiliser local:MvxBind=\"Resources 'MaClasseDesigner:CleDeMaResource'\"");

                        return;
                    }

                    // Example: 'Login:Title' resolves the type
                    // Eltaria.Mobile.EmbeddedResources.Strings.Login in the embedded resources
                    // assembly and reads the key Title.
                    var resourceType = Type.GetType(StringResourcesBaseNamespace + splitter[0] + ", " + EmbeddedResourcesAssembly);

                    // An unknown designer name makes GetType return null, and that case returns
                    // without logging anything.
                    if (resourceType != null)
                    {
                        // The lookup expects a public static property named ResourceManager on the
                        // designer type.
                        var rm = resourceType.GetProperty("ResourceManager", BindingFlags.Public | BindingFlags.Static);

                        if (rm != null)
                        {
                            // A static property is read with a null instance.
                            if (rm.GetValue(null, null) is ResourceManager resourceManager)
                            {
                                resource = resourceManager.GetString(splitter[1]);

                                // Blank or missing strings are neither cached nor applied, so they
                                // are looked up again on the next binding.
                                if (resource.IsNotNullOrWhiteSpace())
                                {
                                    GlobalCache.TextResourcesCache.Add(value, resource);
                                    SetValue(target, resource);
                                }
                                else
                                {
                                    AppLogger.Instance.TrackException($"la resource {splitter[1]} n'a pas été trouvé dans '{splitter[0]}, {EmbeddedResourcesAssembly}'");
                                }
                            }
                            else
                            {
                                AppLogger.Instance.TrackException($"Le fichier resx {splitter[0]} doit avoir dans CustomTool PublicResXFileCodeGenerator");
                            }
                        }
                        else
                        {
                            AppLogger.Instance.TrackException($"Le fichier resx {splitter[0]} doit avoir dans CustomTool PublicResXFileCodeGenerator");
                        }
                    }
                }
                else
                {
                    // On a cache hit, the stored string is applied without any reflection.
                    SetValue(target, resource);
                }
            }
        }
    }
}
