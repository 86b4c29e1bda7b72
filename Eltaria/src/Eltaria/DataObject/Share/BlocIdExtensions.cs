/*
 * IsAppTemplateDevDone is true only when the id is one of the fourteen BlocId values listed in the
 * array, and false for every other value.
 */
using System.Linq;

namespace Eltaria.DataObject.Share
{
    public static class BlocIdExtensions
    {
        public static bool IsAppTemplateDevDone(this BlocId bloc)
        {
            // The array is rebuilt on each call and scanned linearly with Equals.
            return new[] { BlocId.ImgCm, BlocId.Comment, BlocId.PostLink, BlocId.Disclosure, BlocId.PrevisuCm,
                BlocId.PrevisuOg, BlocId.PrevisuCmOg, BlocId.MultiDesc, BlocId.Yammer, BlocId.SchedulingResult,
                BlocId.SchedulingForm, BlocId.PrevisuImgCmOg, BlocId.PrevisuImgCm, BlocId.ShareTargetAccount }.Any(e => e.Equals(bloc));
        }
    }
}
