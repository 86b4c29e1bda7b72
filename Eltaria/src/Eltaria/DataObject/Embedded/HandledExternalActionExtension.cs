/*
 * Classifies external actions: ShareMail and ViewPost count as post actions, and Slider as a
 * slider action.
 */
using System.Collections.Generic;

namespace Eltaria.DataObject.Embedded
{
    public static class HandledExternalActionExtension
    {
        public static bool IsUserPostAction(this HandledExternalAction item)
        {
            // Rebuilt on each call; adding an action to this list makes it a post action.
            var postList = new List<HandledExternalAction>
            {
                HandledExternalAction.ShareMail,
                HandledExternalAction.ViewPost
            };
            return postList.Contains(item);
        }

        public static bool IsSliderAction(this HandledExternalAction item)
        {
            return item == HandledExternalAction.Slider;
        }
    }
}
