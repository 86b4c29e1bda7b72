/*
 * Wraps the AndroidMediaPicker resource set in static properties whose text is looked up, by
 * property name, in the current UI culture each time one is read. Singular and plural forms, and
 * the image, video and mixed variants, are separate keys, and nothing here chooses among them.
 */
using Eltaria.Mobile.EmbeddedResources.Strings;

namespace Eltaria.Mobile.EmbeddedResources;

/// <summary>
/// Declared as a plain class rather than static, but every member is static, so an instance carries
/// no data.
/// </summary>
public class AndroidMediaPickerStrings
{
    /// <summary>
    /// The key is the property name. The lookup follows CurrentUICulture on every read and returns
    /// null when the key is missing in every culture.
    /// </summary>
    private static string GetString(string value)
    {
        // AndroidMediaPicker needs no Strings. prefix because the wrapper's name differs; it
        // resolves through the using directive to the resource class.
        return AndroidMediaPicker.ResourceManager.GetString(value, System.Globalization.CultureInfo.CurrentUICulture);
    }

    public static string TxtAlbumNameAllLabel => GetString(nameof(TxtAlbumNameAllLabel));
    public static string TxtOkLabel => GetString(nameof(TxtOkLabel));
    /// <summary>
    /// TxtErrorOverCountLabel, TxtErrorImageOverCountLabel and TxtErrorVideoOverCountLabel are
    /// distinct keys; no count or media type is examined here.
    /// </summary>
    public static string TxtErrorOverCountLabel => GetString(nameof(TxtErrorOverCountLabel));
    public static string TxtErrorVideoOverCountLabel => GetString(nameof(TxtErrorVideoOverCountLabel));
    public static string TxtErrorImageOverCountPluralLabel => GetString(nameof(TxtErrorImageOverCountPluralLabel));
    public static string TxtErrorVideoOverCountPluralLabel => GetString(nameof(TxtErrorVideoOverCountPluralLabel));
    public static string TxtErrorImageOverCountLabel => GetString(nameof(TxtErrorImageOverCountLabel));
    public static string TxtErrorFileTypeConflictLabel => GetString(nameof(TxtErrorFileTypeConflictLabel));
    public static string TxtApplyButtonDefaultLabel => GetString(nameof(TxtApplyButtonDefaultLabel));
    public static string TxtApplyButtonLabel => GetString(nameof(TxtApplyButtonLabel));
    public static string TxtErrorFileTypeLabel => GetString(nameof(TxtErrorFileTypeLabel));
    public static string TxtPhotoGridCaptureLabel => GetString(nameof(TxtPhotoGridCaptureLabel));
    /// <summary>
    /// Each Mix key resolves on its own and, if missing for the current culture, falls back to the
    /// neutral resources independently of its siblings.
    /// </summary>
    public static string TxtErrorMixImageOverCountPluralLabel => GetString(nameof(TxtErrorMixImageOverCountPluralLabel));
    public static string TxtErrorMixVideoOverCountPluralLabel => GetString(nameof(TxtErrorMixVideoOverCountPluralLabel));
    public static string TxtErrorMixBothOverCountPluralLabel => GetString(nameof(TxtErrorMixBothOverCountPluralLabel));
    /// <summary>
    /// This property's key is its own name, the singular form of the mixed over-count error.
    /// </summary>
    public static string TxtErrorMixBothOverCountLabel => GetString(nameof(TxtErrorMixBothOverCountLabel));
    public static string TxtVideoOverSizeLabel => GetString(nameof(TxtVideoOverSizeLabel));

    /// <summary>
    /// OnePicture and MultiplePicture are two separate entries; this class inserts no number into
    /// either.
    /// </summary>
    public static string TxtErrorMustSelectOnePictureLabel => GetString(nameof(TxtErrorMustSelectOnePictureLabel));
    public static string TxtErrorMustSelectMultiplePictureLabel => GetString(nameof(TxtErrorMustSelectMultiplePictureLabel));
    public static string TxtNoMediaLabel => GetString(nameof(TxtNoMediaLabel));
}
