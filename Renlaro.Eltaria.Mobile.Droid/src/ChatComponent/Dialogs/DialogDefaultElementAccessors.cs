/*
 * Holds the view ids used to find each part of a dialog list row, letting any of them be
 * overridden while falling back to a compiled layout resource id. Each property reads its nullable
 * backing field and returns the matching Resource.Id constant only when that field is null. Ids
 * that are never set therefore follow the default item layout.
 */
using Android.Content;
using Android.Util;

namespace Renlaro.Eltaria.Mobile.Droid.ChatComponent.Dialogs
{
    public class DialogDefaultElementAccessors
    {
        /// <summary>
        /// Each field stays null until its property setter runs, and null means "use the default
        /// resource id". The setter takes a non-nullable int, so once a value is set, the default
        /// cannot be restored through the property.
        /// </summary>
        private int? _dialogRootId;
        private int? _dialogNameId;
        private int? _dialogLastMessageId;
        private int? _dialogDateId;
        private int? _dialogAvatarId;
        private int? _dialogLastMessageUserAvatarId;
        private int? _dialogUnreadCountBubbleId;

        /// <summary>
        /// Returns the stored id if one was set, else Resource.Id.dialog_root_id. The six
        /// properties below follow exactly the same pattern with their own default ids.
        /// </summary>
        public int DialogRootId
        {
            get
            {
                // Only null triggers the fallback, so an id explicitly set to 0 is returned as 0
                // rather than replaced by the default.
                if (_dialogRootId != null)
                    return (int)_dialogRootId;

                return Eltaria.Mobile.Droid.Resource.Id.dialog_root_id;
            }
            set { _dialogRootId = value; }
        }
        public int DialogNameId
        {
            get
            {
                if (_dialogNameId != null)
                    return (int)_dialogNameId;

                return Eltaria.Mobile.Droid.Resource.Id.dialog_name_id;
            }
            set { _dialogNameId = value; }
        }
        public int DialogLastMessageId
        {
            get
            {
                if (_dialogLastMessageId != null)
                    return (int)_dialogLastMessageId;

                return Eltaria.Mobile.Droid.Resource.Id.dialog_last_message_id;
            }
            set { _dialogLastMessageId = value; }
        }
        public int DialogDateId
        {
            get
            {
                if (_dialogDateId != null)
                    return (int)_dialogDateId;

                return Eltaria.Mobile.Droid.Resource.Id.dialog_date_id;
            }
            set { _dialogDateId = value; }
        }
        public int DialogAvatarId
        {
            get
            {
                if (_dialogAvatarId != null)
                    return (int)_dialogAvatarId;

                return Eltaria.Mobile.Droid.Resource.Id.dialog_avatar_id;
            }
            set { _dialogAvatarId = value; }
        }
        public int DialogLastMessageUserAvatarId
        {
            get
            {
                if (_dialogLastMessageUserAvatarId != null)
                    return (int)_dialogLastMessageUserAvatarId;

                return Eltaria.Mobile.Droid.Resource.Id.dialog_last_message_user_avatar_id;
            }
            set { _dialogLastMessageUserAvatarId = value; }
        }
        public int DialogUnreadCountBubbleId
        {
            get
            {
                if (_dialogUnreadCountBubbleId != null)
                    return (int)_dialogUnreadCountBubbleId;

                return Eltaria.Mobile.Droid.Resource.Id.dialog_unread_count_bubble_id;
            }
            set { _dialogUnreadCountBubbleId = value; }
        }
    }
}
