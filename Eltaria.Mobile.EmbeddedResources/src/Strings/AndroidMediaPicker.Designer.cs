namespace Eltaria.Mobile.EmbeddedResources.Strings {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    // This class was generated automatically by the StronglyTypedResourceBuilder
    // class via a tool like ResGen or Visual Studio.
    // To add or remove a member, edit your .ResX file then rerun ResGen
    // with the /str option, or rebuild your VS project.
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Resources.Tools.StronglyTypedResourceBuilder", "17.0.0.0")]
    [global::System.Diagnostics.DebuggerNonUserCodeAttribute()]
    [global::System.Runtime.CompilerServices.CompilerGeneratedAttribute()]
    public class AndroidMediaPicker {
        
        private static global::System.Resources.ResourceManager resourceMan;
        
        private static global::System.Globalization.CultureInfo resourceCulture;
        
        [global::System.Diagnostics.CodeAnalysis.SuppressMessageAttribute("Microsoft.Performance", "CA1811:AvoidUncalledPrivateCode")]
        internal AndroidMediaPicker() {
        }
        
        /// <summary>
        ///   Returns the cached ResourceManager instance used by this class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Resources.ResourceManager ResourceManager {
            get {
                if (object.ReferenceEquals(resourceMan, null)) {
                    global::System.Resources.ResourceManager temp = new global::System.Resources.ResourceManager("Eltaria.Mobile.EmbeddedResources.Strings.AndroidMediaPicker", typeof(AndroidMediaPicker).Assembly);
                    resourceMan = temp;
                }
                return resourceMan;
            }
        }
        
        /// <summary>
        ///   Overrides the current thread's CurrentUICulture property for all
        ///   resource lookups using this strongly typed resource class.
        /// </summary>
        [global::System.ComponentModel.EditorBrowsableAttribute(global::System.ComponentModel.EditorBrowsableState.Advanced)]
        public static global::System.Globalization.CultureInfo Culture {
            get {
                return resourceCulture;
            }
            set {
                resourceCulture = value;
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Tous.
        /// </summary>
        public static string TxtAlbumNameAllLabel {
            get {
                return ResourceManager.GetString("TxtAlbumNameAllLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OK (0/0).
        /// </summary>
        public static string TxtApplyButtonDefaultLabel {
            get {
                return ResourceManager.GetString("TxtApplyButtonDefaultLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OK ({0}/{1}).
        /// </summary>
        public static string TxtApplyButtonLabel {
            get {
                return ResourceManager.GetString("TxtApplyButtonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Retour.
        /// </summary>
        public static string TxtBackButtonLabel {
            get {
                return ResourceManager.GetString("TxtBackButtonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Choisir (0/0).
        /// </summary>
        public static string TxtChooseButtonDefaultLabel {
            get {
                return ResourceManager.GetString("TxtChooseButtonDefaultLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Choisir ({0}/{1}).
        /// </summary>
        public static string TxtChooseButtonLabel {
            get {
                return ResourceManager.GetString("TxtChooseButtonLabel", resourceCulture);
            }
        }
        
        public static string TxtErrorFileTypeConflictLabel {
            get {
                return ResourceManager.GetString("TxtErrorFileTypeConflictLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to La vidéo doit contenir au moins une piste vidéo et les images doivent avoir une largeur et une hauteur d&apos;au moins 10px..
        /// </summary>
        public static string TxtErrorFileTypeLabel {
            get {
                return ResourceManager.GetString("TxtErrorFileTypeLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vous avez déjà choisi {0} image..
        /// </summary>
        public static string TxtErrorImageOverCountLabel {
            get {
                return ResourceManager.GetString("TxtErrorImageOverCountLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vous avez déjà choisi {0} images..
        /// </summary>
        public static string TxtErrorImageOverCountPluralLabel {
            get {
                return ResourceManager.GetString("TxtErrorImageOverCountPluralLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vous avez déjà choisi {0} image et {1} vidéo..
        /// </summary>
        public static string TxtErrorMixBothOverCountLabel {
            get {
                return ResourceManager.GetString("TxtErrorMixBothOverCountLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vous avez déjà choisi {0} images et {1} vidéos..
        /// </summary>
        public static string TxtErrorMixBothOverCountPluralLabel {
            get {
                return ResourceManager.GetString("TxtErrorMixBothOverCountPluralLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vous avez déjà choisi {0} images et {1} vidéo..
        /// </summary>
        public static string TxtErrorMixImageOverCountPluralLabel {
            get {
                return ResourceManager.GetString("TxtErrorMixImageOverCountPluralLabel", resourceCulture);
            }
        }
        
        public static string TxtErrorMixVideoOverCountPluralLabel {
            get {
                return ResourceManager.GetString("TxtErrorMixVideoOverCountPluralLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vous devez choisir au moins une image.
        /// </summary>
        public static string TxtErrorMustSelectMultiplePictureLabel {
            get {
                return ResourceManager.GetString("TxtErrorMustSelectMultiplePictureLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vous devez choisir une image..
        /// </summary>
        public static string TxtErrorMustSelectOnePictureLabel {
            get {
                return ResourceManager.GetString("TxtErrorMustSelectOnePictureLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Il n&apos;y pas d&apos;application de messagerie pour ajouter une vidéo..
        /// </summary>
        public static string TxtErrorNoVideoActivityLabel {
            get {
                return ResourceManager.GetString("TxtErrorNoVideoActivityLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vous devez choisir une image ou une vidéo..
        /// </summary>
        public static string TxtErrorOverCountDefaultLabel {
            get {
                return ResourceManager.GetString("TxtErrorOverCountDefaultLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vous pouvez choisir jusqu&apos;à {0} images ou vidéos.
        /// </summary>
        public static string TxtErrorOverCountLabel {
            get {
                return ResourceManager.GetString("TxtErrorOverCountLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to L&apos;image d&apos;origine ne peut pas être choisie car elle dépasse {0} images..
        /// </summary>
        public static string TxtErrorOverOriginalCountLabel {
            get {
                return ResourceManager.GetString("TxtErrorOverOriginalCountLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to L&apos;image d&apos;origine ne peut pas être choisie car elle dépasse {0}..
        /// </summary>
        public static string TxtErrorOverOriginalSizeLabel {
            get {
                return ResourceManager.GetString("TxtErrorOverOriginalSizeLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to L&apos;image a une largeur supérieure à {0} ou une hauteur supérieure à {1}..
        /// </summary>
        public static string TxtErrorOverQualityLabel {
            get {
                return ResourceManager.GetString("TxtErrorOverQualityLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to L&apos;image a une largeur inférieure à {0} ou une hauteur inférieure à {1}..
        /// </summary>
        public static string TxtErrorUnderQualityLabel {
            get {
                return ResourceManager.GetString("TxtErrorUnderQualityLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vous avez déjà choisi {0} vidéo..
        /// </summary>
        public static string TxtErrorVideoOverCountLabel {
            get {
                return ResourceManager.GetString("TxtErrorVideoOverCountLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Vous avez déjà choisi {0} vidéos..
        /// </summary>
        public static string TxtErrorVideoOverCountPluralLabel {
            get {
                return ResourceManager.GetString("TxtErrorVideoOverCountPluralLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Pas de média.
        /// </summary>
        public static string TxtNoMediaLabel {
            get {
                return ResourceManager.GetString("TxtNoMediaLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to OK.
        /// </summary>
        public static string TxtOkLabel {
            get {
                return ResourceManager.GetString("TxtOkLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Original.
        /// </summary>
        public static string TxtOriginalButtonLabel {
            get {
                return ResourceManager.GetString("TxtOriginalButtonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Appareil photo.
        /// </summary>
        public static string TxtPhotoGridCaptureLabel {
            get {
                return ResourceManager.GetString("TxtPhotoGridCaptureLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Aperçu.
        /// </summary>
        public static string TxtPreviewButtonLabel {
            get {
                return ResourceManager.GetString("TxtPreviewButtonLabel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Looks up a localized string similar to Impossible de choisir une vidéo de plus de {0}.
        /// </summary>
        public static string TxtVideoOverSizeLabel {
            get {
                return ResourceManager.GetString("TxtVideoOverSizeLabel", resourceCulture);
            }
        }
    }
}
