/*
 * Picks an icon for an ImageView from a MIME type string. SetValueImpl starts from a default
 * drawable resource, then runs a fixed series of checks: exact matches against single types and
 * against lists of spreadsheet, presentation, text and archive types, then prefix tests for
 * folder, video and audio. Every check is an independent if, so a later match overwrites an
 * earlier one and the last match wins. A value that matches nothing keeps the default, and a null
 * value returns early and leaves the current image in place.
 */
using Android.Graphics;
using Android.Graphics.Drawables;
using Boolean = Java.Lang.Boolean;
using Renlaro.Eltaria.UI.UIAbstractions;
using Renlaro.eltaria.Mobile.Common.Extensions;
using Renlaro.Eltaria.Mobile.Utils;
using Renlaro.eltaria.Mobile.Services;
using Renlaro.eltaria.Mobile.UI.Extensions;
using Renlaro.eltaria.UI.UIElements.Clients;
using MvvmCross.Platforms.Android.Binding.Target;
using Eltaria.DataObject.Bonusly;
using Eltaria.DataObject.Post;
using Eltaria.DataObject.User;
using Eltaria.Mobile.Common.Extensions;
using Eltaria.Mobile.Common.Logging;
using Eltaria.Mobile.Core.Messenging.ShareUgc;
using Eltaria.Mobile.EmbeddedResources;
using Eltaria.Mobile.ViewModels.Messenger;
using Uri = Android.Net.Uri;
using Eltaria.DataObject.Subscriptions;
using Java.Lang;
using Android.Widget;
using System.Collections.Generic;
using System.Linq;

namespace Renlaro.Eltaria.Mobile.Droid.Bindings.ImageView
{
    public class MimeTypeSearchExtTargetBinding : MvxAndroidTargetBinding<Android.Widget.ImageView, string>
    {
        ////
        // Constructor
        ///
        public MimeTypeSearchExtTargetBinding(Android.Widget.ImageView target) : base(target)
        {
        }

        ////
        // Privates
        ///

        protected override void SetValueImpl(Android.Widget.ImageView target, string value)
        {
            // if value is null
            if (value == null) return;

            // default drawable
            int resourceFile = 2131231176;

            // SPREADSHEET FILE
            var spreadSheets = new List<string>()
            {
            // xls, xlt
            "application/vnd.ms-excel" ,

            // xlam
            "application/vnd.ms-excel.addin.macroenabled.12" ,

            // xlsb
            "application/vnd.ms-excel.sheet.binary.macroenabled.12" ,

            // xlsb, xlsm
            "application/vnd.ms-excel.sheet.macroenabled.12" ,

            // xlsx
            "application/vnd.openxmlformats-officedocument.spreadsheetml.sheet" ,

            // xltm
            "application/vnd.ms-excel.template.macroenabled.12" ,

            // xltx
            "application/vnd.openxmlformats-officedocument.spreadsheetml.template" ,

            // ods
            "application/vnd.oasis.opendocument.spreadsheet" ,
            };

            // PRESENTATION FILE
            var presentations = new List<string>()
            {
            // ppt, pot, pps
            "application/vnd.ms-powerpoint" ,

            // potm
            "application/vnd.ms-powerpoint.template.macroenabled.12" ,

            // potx
            "application/vnd.openxmlformats-officedocument.presentationml.template" ,

            // ppam
            "application/vnd.ms-powerpoint.addin.macroenabled.12" ,

            // ppd
            "application/vnd.cups-ppd" ,

            // ppsm
            "application/vnd.ms-powerpoint.slideshow.macroenabled.12" ,

            // ppsx
            "application/vnd.openxmlformats-officedocument.presentationml.slideshow" ,

            // pptm, sldm
            "application/vnd.ms-powerpoint.presentation.macroenabled.12" ,

            // pptx, sldx
            "application/vnd.openxmlformats-officedocument.presentationml.presentation" ,

            // odp
            "application/vnd.oasis.opendocument.presentation" ,
            };

            // TEXT FILE
            var texts = new List<string>()
            {
            // doc, dot
            "application/msword" ,

            // docm
            "application/vnd.ms-word.document.macroenabled.12" ,

            // docx
            "application/vnd.openxmlformats-officedocument.wordprocessingml.document" ,

            // dotm
            "application/vnd.ms-word.template.macroenabled.12" ,

            // dotx
            "application/vnd.openxmlformats-officedocument.wordprocessingml.template" ,

            // odt
            "application/vnd.oasis.opendocument.text" ,

            // txt
            "text/plain" ,
            };

            // ARCHIVE FILE
            var archives = new List<string>()
            {
            "application/zip" ,
            "application/x-zip-compressed" ,
            "multipart/x-zip"
            };

            // Specific mimt type (not generic)
            var pdf = "application/pdf";
            var jpeg = "image/jpeg";
            var png = "image/png";
            var text = "text/plain";
            var html = "text/html";

            // Matching here is exact and case-sensitive: "image/jpeg" selects its resource, while
            // "IMAGE/JPEG" or "image/jpg" matches nothing and keeps the default.
            if (value == jpeg) resourceFile = 2131231119;
            if (value == png) resourceFile = 2131231121;
            if (value == pdf) resourceFile = 2131231180;
            // The archives list holds three names for zip content, so
            // "application/x-zip-compressed" and "multipart/x-zip" get the same icon as
            // "application/zip".
            if (archives.Contains(value)) resourceFile = 2131231188;
            if (value == text) resourceFile = 2131231185;
            if (value == html) resourceFile = 2131231118;
            if (spreadSheets.Contains(value)) resourceFile = 2131231187;
            if (presentations.Contains(value)) resourceFile = 2131231181;
            // The texts list is checked after all the single-type checks above, so any value it
            // contains ends up with this resource, whatever an earlier line set.
            if (texts.Contains(value)) resourceFile = 2131231177;

            // Generic mime type (not specific) - Most specific first

            if (value.StartsWith("folder/")) resourceFile = 2131231182;
            // Prefix checks run last and override everything above them, but no listed type starts
            // with these prefixes; "video/mp4" appears in no list and gets the video resource
            // here.
            if (value.StartsWith("video/")) resourceFile = 2131231186;
            // For example, "audio/mpeg" passes through every earlier check unchanged and is given
            // the audio resource here.
            if (value.StartsWith("audio/")) resourceFile = 2131231179;

            // One SetImageResource call is made for each non-null value, using whichever id the
            // checks left in resourceFile.
            target.SetImageResource(resourceFile);
        }
    }
}
