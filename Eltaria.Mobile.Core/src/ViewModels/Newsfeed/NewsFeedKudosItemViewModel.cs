/*
 * Turns a kudos newsfeed entry into display state: the item's main and secondary content become
 * the kudos name and comment. When the item's metadata holds a kudos-attribution entry, that
 * entry's string form is read as JSON into a KudosAttributionLightSdo, which supplies the author
 * line and the private flag. Exceptions raised while reading the metadata go to
 * ManageViewModelException and do not escape the constructor.
 */
using Newtonsoft.Json;

using Eltaria.DataObject.Kudos;
using Eltaria.DataObject.NewsFeed;
using Eltaria.Mobile.Common.Models.ApiExtended;
using Eltaria.Mobile.Common.Services.Loggers;
using Eltaria.Mobile.Core.Extensions;

using System;

namespace Eltaria.Mobile.Core.ViewModels.Newsfeed;

public class NewsFeedKudosItemViewModel : NewsfeedItemViewModel
{
    #region Properties
    private KudosAttributionLightSdo _kudosInfos;
    /// <summary>
    /// Kudos infos
    /// </summary>
    public KudosAttributionLightSdo KudosInfos
    {
        get => _kudosInfos;
        set => SetProperty(ref _kudosInfos, value);
    }

    private string _kudosname;
    /// <summary>
    /// Kudos earned name
    /// </summary>
    public string KudosName
    {
        get => _kudosname;
        set => SetProperty(ref _kudosname, value);
    }

    private string _kudosComment;
    /// <summary>
    /// Kudos comment
    /// </summary>
    public string KudosComment
    {
        get => _kudosComment;
        set => SetProperty(ref _kudosComment, value);
    }

    private bool _isPrivate;
    /// <summary>
    /// Is private kudos
    /// </summary>
    public bool IsPrivate
    {
        get => _isPrivate;
        set => SetProperty(ref _isPrivate, value);
    }
    #endregion
    #region ctr
    public NewsFeedKudosItemViewModel(NewsFeedItemExtended item) : base(item)
    {
        KudosName = item.Content;
        KudosComment = item.SecondaryContent;

        try
        {
            // Without metadata or without the attribution key this block is skipped, and
            // UsernameLabel stays unset because the base constructor does not assign it.
            if (item.Metadatas != null && item.Metadatas.ContainsKey(NewsFeedItemMetadataKeySdo.KudosAttribution))
            {
                item.Metadatas.TryGetValue(NewsFeedItemMetadataKeySdo.KudosAttribution, out object kudosattribution);
                if (kudosattribution == null)
                {
                    // A present but null entry ends the constructor early, leaving KudosInfos null
                    // and IsPrivate false.
                    return;
                }
                // Malformed JSON throws here and is handled by the catch below.
                KudosInfos = JsonConvert.DeserializeObject<KudosAttributionLightSdo>(kudosattribution.ToString());
                if (KudosInfos != null)
                {
                    UsernameLabel = KudosInfos.GetUsersString(item.AuthorFullName, 1, false); ;
                    IsPrivate = KudosInfos.IsPrivate;
                }
            }
        }
        catch (Exception e)
        {
            ManageViewModelException(e);
        }
    }
    #endregion
}
