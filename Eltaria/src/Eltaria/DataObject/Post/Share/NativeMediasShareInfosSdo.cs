/*
 * Holds native media sharing choices: whether native medias are used, which medias to share and
 * their display mode. The constructor can set the flag, and the media list stays null until it is
 * assigned.
 */
using Eltaria.DataObject.Post.Share.ShareOption;
using System.Collections.Generic;

namespace Eltaria.DataObject.Post.Share
{
    public class NativeMediasShareInfosSdo
    {
        public NativeMediasShareInfosSdo(bool isNativeMediasShare)
        {
            IsNativeMediasShare = isNativeMediasShare;
        }

        public NativeMediasShareInfosSdo() { }

        public bool IsNativeMediasShare { get; set; }

        public List<ShareableMediaSdo> MediasToShare { get; set; }

        public MediasDisplayModeSdo MediasDisplayMode { get; set; }

        // Anonymize everything, no further infomation to store
        public void Anonymize() { }
    }
}
