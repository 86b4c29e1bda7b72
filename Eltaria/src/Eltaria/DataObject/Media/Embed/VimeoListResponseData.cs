/*
 * Gives the data shapes of a video list response: one video entry with its folder, privacy, file
 * renditions and showcases, plus nested folder metadata and paging references. Helper methods turn
 * the folder ancestry and showcase lists into flat strings or lists.
 */
using System.Collections.Generic;
using System.Linq;

namespace Eltaria.DataObject.Media.Embed
{
    public class VimeoListResponseData
    {
        /// <summary>
        /// Returns the last '/'-separated segment of uri, e.g. "/videos/12345" gives "12345"; a
        /// trailing slash gives an empty string, and a null uri throws.
        /// </summary>
        public string getId()
        {
            var arr = uri.Split('/');
            return arr[arr.Length - 1];
        }

        public string uri { get; set; }
        public string name { get; set; }
        public string description { get; set; }
        public string type { get; set; }
        public string player_embed_url { get; set; }
        public string status { get; set; }
        public bool is_playable { get; set; }
        public string created_time { get; set; }
        public int duration { get; set; }
        public bool has_audio { get; set; }

        public VimeoListResponseDataParentFolder parent_folder { get; set; }
        public VimeoListResponseDataPrivacy privacy { get; set; }
        public List<VimeoListResponseDataFile> files { get; set; }

        /// <summary>
        /// E.g. ancestors A then B and folder C give "A&gt;B&gt;C"; with no ancestors just "C";
        /// with no parent folder an empty string.
        /// </summary>
        public string GetParentFolderPath()
        {
            if (parent_folder == null)
            {
                return "";
            }

            // A missing link anywhere in the metadata chain yields an empty ancestor list instead
            // of an exception.
            var f = parent_folder?.metadata?.connections?.ancestor_path?.Select(p => p.name)?.ToList() ?? new List<string>();

            return (f.Any() ? string.Join(">", f) + ">" : "") + parent_folder.name;
        }

        /// <summary>
        /// Builds the same chain as GetParentFolderPath, but as a list, e.g. ["A","B","C"]; with no
        /// parent folder it returns an empty list.
        /// </summary>
        public List<string> GetParentFolderPaths()
        {
            var res = new List<string>();

            if (parent_folder == null)
            {
                return res;
            }

            var f = parent_folder?.metadata?.connections?.ancestor_path?.Select(p => p.name)?.ToList() ?? new List<string>();
            // Appending the folder's own name makes it the last element, after its ancestors.
            f.Add(parent_folder.name);
            return f;
        }

        public List<string> showcases { get; set; }
        public List<string> showcases_descriptions { get; set; }

        /// <summary>
        /// Joins showcases with '|', e.g. ["x","y"] gives "x|y"; a null list gives an empty string.
        /// </summary>
        public string GetShowcases()
        {
            if (showcases == null)
            {
               return "";
            } 
            return string.Join("|", showcases);
        }
        /// <summary>
        /// Same joining and null rule as GetShowcases, applied to the descriptions.
        /// </summary>
        public string GetShowcasesDescriptions()
        {
            if (showcases_descriptions == null)
            {
                return "";
            }
            return string.Join("|", showcases_descriptions);
        }

    }

    /// <summary>
    /// Describes one file rendition with quality, type, link, and optional width, height and size.
    /// </summary>
    public class VimeoListResponseDataFile
    {
        public string quality { get; set; }
        public string type { get; set; }
        public string link { get; set; }
        public int? width { get; set; }
        public int? height { get; set; }
        public int? size { get; set; }
    }

    public class VimeoListResponseDataParentFolder
    {
        public string name { get; set; }
        public VimeoListResponseDataParentFolderMetadata metadata { get; set; }
    }

    public class VimeoListResponseDataParentFolderMetadata
    {
        public VimeoListResponseDataParentFolderMetadataConnection connections { get; set; }
    }

    public class VimeoListResponseDataParentFolderMetadataConnection
    {
        public List<VimeoListResponseDataParentFolderMetadataConnectionAncestorPath> ancestor_path { get; set; }
    }

    public class VimeoListResponseDataParentFolderMetadataConnectionAncestorPath
    {
        public string name { get; set; }
    }

    public class VimeoListResponseDataPrivacy
    {
        public string view { get; set; }
        public string embed { get; set; }
    }


    /// <summary>
    /// Holds the previous and next page references of a paged listing.
    /// </summary>
    public class VimeoListResponsePaging
    {
        public string previous { get; set; }
        public string next { get; set; }
    }
}
