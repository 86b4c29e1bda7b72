/*
 * Extension methods that turn strings into UploadImageViewModel objects. The sequence overload
 * passes each string through ToUploadImageViewModel and builds the list immediately with ToList.
 */
using System.Collections.Generic;
using System.Linq;
using Eltaria.Mobile.Core.ViewModels.Upload;

namespace Renlaro.Eltaria.Mobile.Droid.AndroidMediaPicker.Extensions
{
    public static class StringExtensions
    {
        public static IEnumerable<UploadImageViewModel> ToUploadImageViewModels(this IEnumerable<string> urls)
        {
            return urls.Select(ToUploadImageViewModel).ToList();
        }

        public static UploadImageViewModel ToUploadImageViewModel(this string url)
        {
            return null;
        }
    }
}
